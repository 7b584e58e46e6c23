using System;
namespace App { internal sealed class TextIndexFinder { internal static int Invoke(string text, string value, StringComparison comparison) { return text.IndexOf(value, comparison); } } }
