namespace App { internal sealed class DateTextParser { internal static int Call(string text) { return int.Parse(text); } } }
