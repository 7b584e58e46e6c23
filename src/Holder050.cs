namespace App { internal sealed class Holder050 { internal static string Invoke(string value, char[] trimChars) { return value.Trim(trimChars); } } }
