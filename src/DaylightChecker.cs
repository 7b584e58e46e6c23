using System;
namespace App { internal sealed class DaylightChecker { internal static bool Invoke(TimeZoneInfo zone, DateTime time) { return zone.IsDaylightSavingTime(time); } } }
