namespace App { internal sealed class StringReplacer { internal static string Apply(string value, int startIndex, int length) { return value.Substring(startIndex, length); } } }
