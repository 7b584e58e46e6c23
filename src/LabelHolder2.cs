using System;
namespace App { internal sealed class LabelHolder2 { internal static int Invoke(int year, int month) { return DateTime.DaysInMonth(year, month); } } }
