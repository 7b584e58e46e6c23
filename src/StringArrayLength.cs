namespace App { internal sealed class StringArrayLength { internal static int GetStringArrayLength(string[] array) { return array.Length; } } }
