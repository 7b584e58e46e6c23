using System;
using System.Globalization;
namespace App { internal sealed class GlyphHolder { internal static DateTime Call(DaylightTime daylight) { return daylight.End; } internal static DateTime Apply(DaylightTime daylight) { return daylight.End; } internal static DateTime Invoke(DaylightTime daylight) { return daylight.End; } } }
