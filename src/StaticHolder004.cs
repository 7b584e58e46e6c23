namespace App { internal sealed class StaticHolder004 { internal static string Call(string separator, string[] values) { return string.Join(separator, values); } } }
