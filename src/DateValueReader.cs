using System;
namespace App { internal sealed class DateValueReader { internal static DateTime Invoke(CalendarPicker picker) { return picker.SelectedDate; } } }
