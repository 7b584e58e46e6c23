using System;
namespace App { internal sealed class TimeZoneProvider { internal static TimeZone Invoke() { return TimeZone.CurrentTimeZone; } internal static TimeZoneInfo Call() { return TimeZoneInfo.Local; } } }
