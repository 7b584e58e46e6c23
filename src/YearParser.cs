namespace App { internal sealed class YearParser { internal static int Invoke(string text) { return int.Parse(text); } } }
