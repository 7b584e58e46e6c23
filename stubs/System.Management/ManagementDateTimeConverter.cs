// Stands in for the WMI System.Management assembly: a WMI service with an empty repository.
using System.Globalization;

namespace System.Management
{
    /// <summary>
    /// Converts between .NET values and the DMTF formats of WMI:
    /// a datetime "yyyyMMddHHmmss.ffffff+UUU" (local time at a UTC offset of UUU minutes, sign +
    /// or -) and an interval "ddddddddHHmmss.ffffff:000". A datetime field may be filled with '*'
    /// when it is not given; the microseconds may end in '*'.
    /// </summary>
    public static class ManagementDateTimeConverter
    {
        private const int Length = 25;

        /// <summary>The DMTF datetime as the computer's local time.</summary>
        public static DateTime ToDateTime(string dmtfDate)
        {
            if (dmtfDate == null || dmtfDate.Length != Length || dmtfDate[14] != '.' || (dmtfDate[21] != '+' && dmtfDate[21] != '-'))
            {
                throw new ArgumentOutOfRangeException(nameof(dmtfDate));
            }
            int year = Field(dmtfDate, 0, 4, 1);
            int month = Field(dmtfDate, 4, 2, 1);
            int day = Field(dmtfDate, 6, 2, 1);
            int hour = Field(dmtfDate, 8, 2, 0);
            int minute = Field(dmtfDate, 10, 2, 0);
            int second = Field(dmtfDate, 12, 2, 0);
            int microseconds = Microseconds(dmtfDate, 15);
            bool offsetGiven = dmtfDate.Substring(22, 3) != "***";
            int offset = offsetGiven ? Number(dmtfDate, 22, 3) : 0;
            if (year < 0 || month < 0 || day < 0 || hour < 0 || minute < 0 || second < 0 || microseconds < 0 || offset < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(dmtfDate));
            }
            DateTime time;
            try
            {
                time = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Unspecified).AddTicks(microseconds * 10L);
            }
            catch (ArgumentException)
            {
                throw new ArgumentOutOfRangeException(nameof(dmtfDate));
            }
            if (!offsetGiven)
            {
                // No offset given: the time is taken as local time.
                return DateTime.SpecifyKind(time, DateTimeKind.Local);
            }
            if (dmtfDate[21] == '-')
            {
                offset = -offset;
            }
            DateTime utc;
            try
            {
                utc = DateTime.SpecifyKind(time.AddMinutes(-offset), DateTimeKind.Utc);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException(nameof(dmtfDate));
            }
            return utc.ToLocalTime();
        }

        /// <summary>The DMTF datetime of a time, with the local UTC offset (+000 for a UTC time).</summary>
        public static string ToDmtfDateTime(DateTime date)
        {
            int offset = date.Kind == DateTimeKind.Utc ? 0 : (int)TimeZoneInfo.Local.GetUtcOffset(date).TotalMinutes;
            if (Math.Abs(offset) > 999)
            {
                // The offset does not fit in three digits: the time is given in UTC instead.
                date = date.ToUniversalTime();
                offset = 0;
            }
            return date.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)
                + "." + Fraction(date.Ticks)
                + (offset < 0 ? "-" : "+") + Math.Abs(offset).ToString("D3", CultureInfo.InvariantCulture);
        }

        /// <summary>The time span of a DMTF interval.</summary>
        public static TimeSpan ToTimeSpan(string dmtfTimespan)
        {
            if (dmtfTimespan == null || dmtfTimespan.Length != Length || dmtfTimespan[14] != '.' || dmtfTimespan.Substring(21) != ":000")
            {
                throw new ArgumentOutOfRangeException(nameof(dmtfTimespan));
            }
            int days = Number(dmtfTimespan, 0, 8);
            int hours = Number(dmtfTimespan, 8, 2);
            int minutes = Number(dmtfTimespan, 10, 2);
            int seconds = Number(dmtfTimespan, 12, 2);
            int microseconds = Number(dmtfTimespan, 15, 6);
            if (days < 0 || hours < 0 || minutes < 0 || seconds < 0 || microseconds < 0 || hours > 23 || minutes > 59 || seconds > 59)
            {
                throw new ArgumentOutOfRangeException(nameof(dmtfTimespan));
            }
            try
            {
                return new TimeSpan(days, hours, minutes, seconds) + TimeSpan.FromTicks(microseconds * 10L);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException(nameof(dmtfTimespan));
            }
        }

        /// <summary>The DMTF interval of a time span, which must not be negative.</summary>
        public static string ToDmtfTimeInterval(TimeSpan timespan)
        {
            if (timespan < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException(nameof(timespan));
            }
            return timespan.Days.ToString("D8", CultureInfo.InvariantCulture)
                + timespan.Hours.ToString("D2", CultureInfo.InvariantCulture)
                + timespan.Minutes.ToString("D2", CultureInfo.InvariantCulture)
                + timespan.Seconds.ToString("D2", CultureInfo.InvariantCulture)
                + "." + Fraction(timespan.Ticks) + ":000";
        }

        // The microseconds within the second, as six digits.
        private static string Fraction(long ticks)
        {
            return (ticks % TimeSpan.TicksPerSecond / 10).ToString("D6", CultureInfo.InvariantCulture);
        }

        // A datetime field: all digits, or all '*' for the value it takes when not given; -1 if neither.
        private static int Field(string text, int start, int length, int notGiven)
        {
            return text.Substring(start, length) == new string('*', length) ? notGiven : Number(text, start, length);
        }

        // Six digits of microseconds, of which the last ones may be '*' (counted as 0); -1 if not.
        private static int Microseconds(string text, int start)
        {
            string digits = text.Substring(start, 6);
            int given = digits.IndexOf('*');
            if (given < 0) return Number(text, start, 6);
            if (digits.Substring(given) != new string('*', 6 - given))
            {
                return -1;
            }
            int value = Number(text, start, given);
            return value < 0 ? -1 : value * Pow10(6 - given);
        }

        private static int Pow10(int n)
        {
            int result = 1;
            while (n-- > 0) result *= 10;
            return result;
        }

        // The number written with these digits, or -1 if one is not a digit.
        private static int Number(string text, int start, int length)
        {
            int value = 0;
            for (int i = start; i < start + length; i++)
            {
                char c = text[i];
                if (c < '0' || c > '9')
                {
                    return -1;
                }
                value = value * 10 + (c - '0');
            }
            return value;
        }
    }
}
