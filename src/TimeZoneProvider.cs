using System;
namespace App { internal sealed class TimeZoneProvider { internal static TimeZone Invoke() { return TimeZone.CurrentTimeZone; } } }
