using System;
namespace App { internal sealed class DateRounder { internal static DateTime Round(ref DateTime value) { return value.Date; } } }
