namespace App { internal sealed class StaticHolder115 { internal static string Invoke(ref int value, string format) { return value.ToString(format); } } }
