namespace App { internal sealed class StaticHolder123 { internal static string Call(string first, string second) { return string.Concat(first, second); } } }
