using System;
using System.Globalization;
namespace App { internal sealed class GaugeHolder { internal static DaylightTime Call(TimeZone zone, int year) { return zone.GetDaylightChanges(year); } } }
