namespace App { internal sealed class SelfHolder1210 { internal static int Invoke(string value, string text) { return value.IndexOf(text); } } }
