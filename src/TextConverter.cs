namespace App { internal sealed class TextConverter { internal static string Invoke(string text) { return text.ToUpper(); } } }
