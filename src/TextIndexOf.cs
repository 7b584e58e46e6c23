using System;
namespace App { internal sealed class TextIndexOf { internal static int Invoke(string value, string text, StringComparison comparison) { return value.IndexOf(text, comparison); } } }
