namespace App { internal sealed class ClockHolder { internal static void Invoke(CalendarPanel panel, int year) { panel.DisplayYear = year; } } }
