namespace App { internal sealed class YearReader { internal static int Read(string text) { return int.Parse(text); } internal static int Invoke(CalendarPanel panel) { return panel.DisplayYear; } } }
