namespace App { internal sealed class NumberParser { internal static int Parse(string text) { return int.Parse(text); } } }
