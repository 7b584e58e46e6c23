namespace App { internal sealed class InstanceHolder96 { internal static string Invoke(string value, char[] trimChars) { return value.TrimEnd(trimChars); } } }
