namespace App { internal sealed class DisplayYearReader { internal static int Call(CalendarPanel panel) { return panel.DisplayYear; } } }
