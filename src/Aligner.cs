namespace App { internal sealed class Aligner { internal static string Call(string first, string second, string third) { return string.Concat(first, second, third); } } }
