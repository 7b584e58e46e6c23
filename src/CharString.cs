namespace App { internal sealed class CharString { internal static string Call(char c, int count) { return new string(c, count); } } }
