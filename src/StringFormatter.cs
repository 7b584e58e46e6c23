namespace App { internal sealed class StringFormatter { internal static string Call(string first, object second, string third) { return string.Concat(first, second, third); } } }
