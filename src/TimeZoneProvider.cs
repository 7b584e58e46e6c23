using System;
namespace App { internal sealed class TimeZoneProvider { internal static TimeZoneInfo Call() { return TimeZoneInfo.Local; } } }
