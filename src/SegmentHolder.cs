using System;
namespace App { internal sealed class SegmentHolder { internal static TimeSpan Invoke(double days) { return TimeSpan.FromDays(days); } } }
