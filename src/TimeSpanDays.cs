using System;
namespace App { internal sealed class TimeSpanDays { internal static int Call(ref TimeSpan span) { return span.Days; } } }
