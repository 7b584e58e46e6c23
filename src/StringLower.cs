namespace App { internal sealed class StringLower { internal static string Call(string value) { return value.ToLower(); } } }
