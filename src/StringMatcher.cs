using System;
namespace App { internal sealed class StringMatcher { internal static bool Invoke(string value, string other, StringComparison comparison) { return string.Equals(value, other, comparison); } } }
