using System;
namespace App { internal sealed class DateDifference { internal static TimeSpan Call(DateTime first, DateTime second) { return first.Subtract(second); } internal static TimeSpan Invoke(DateTime first, DateTime second) { return first.Subtract(second); } } }
