using System;
namespace App { internal sealed class HourHolder { internal static int Invoke(ref TimeSpan span) { return span.Hours; } } }
