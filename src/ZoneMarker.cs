namespace App { internal sealed class ZoneMarker { internal static string Invoke(string value, char[] trimChars) { return value.Trim(trimChars); } } }
