using System;
namespace App { internal sealed class RadioHolder { internal static int Call(string text, string value, int startIndex, StringComparison comparison) { return text.IndexOf(value, startIndex, comparison); } internal static int Invoke(string text, string value, int startIndex, StringComparison comparison) { return text.IndexOf(value, startIndex, comparison); } } }
