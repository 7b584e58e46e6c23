namespace App { internal sealed class StringTable { internal static string[] Create(int length) { return new string[length]; } } }
