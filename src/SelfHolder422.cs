namespace App { internal sealed class SelfHolder422 { internal static string Call(string first, string second, string third, string fourth) { return string.Concat(first, second, third, fourth); } } }
