namespace App { internal sealed class StringSegmentReader { internal static string InvokeOn(string value, int startIndex) { return value.Substring(startIndex); } } }
