using System;
namespace App { internal sealed class TextMatcher { internal static bool Invoke(string value, string other, StringComparison comparison) { return string.Equals(value, other, comparison); } } }
