namespace App { internal sealed class SelfHolder192 { internal static void Invoke(CalendarPanel panel, int month) { panel.DisplayMonth = month; } } }
