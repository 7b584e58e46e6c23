using System;
using System.Globalization;
namespace App { internal sealed class SelfHolder252 { internal static DateTime Call(DaylightTime daylight) { return daylight.Start; } internal static DateTime Apply(DaylightTime daylight) { return daylight.Start; } internal static DateTime Invoke(DaylightTime daylight) { return daylight.Start; } } }
