using System;

namespace App
{
    /// <summary>
    /// Moonrise and moonset for a place on a given day. The moon's place comes from the
    /// low-precision lunar series of the Astronomical Almanac (ecliptic longitude, latitude and
    /// horizontal parallax as short sine and cosine series in Julian centuries from J2000.0); its
    /// altitude is sampled every hour of the local day and each crossing of the rising altitude is
    /// refined by bisection.
    /// </summary>
    internal static class SunMoonCalculator
    {
        /// <summary>A latitude in degrees, minutes and seconds, north or south of the equator.</summary>
        internal sealed class DateParts
        {
            internal enum Hemisphere { North, South }

            internal enum Kind { North, South }

            internal readonly double Degrees;

            internal DateParts(int degrees, int minutes, int seconds, Hemisphere hemisphere)
            {
                Degrees = ToDegrees(degrees, minutes, seconds, hemisphere == Hemisphere.South);
            }

            internal DateParts(int degrees, int minutes, int seconds, Kind kind)
            {
                Degrees = ToDegrees(degrees, minutes, seconds, kind == Kind.South);
            }
        }

        /// <summary>A longitude in degrees, minutes and seconds, east or west of Greenwich.</summary>
        internal sealed class TimeParts
        {
            internal enum Hemisphere { East, West }

            internal enum Kind { East, West }

            internal readonly double Degrees;

            internal TimeParts(int degrees, int minutes, int seconds, Hemisphere hemisphere)
            {
                Degrees = ToDegrees(degrees, minutes, seconds, hemisphere == Hemisphere.West);
            }

            internal TimeParts(int degrees, int minutes, int seconds, Kind kind)
            {
                Degrees = ToDegrees(degrees, minutes, seconds, kind == Kind.West);
            }
        }

        internal static class MoonCalculator
        {
            /// <summary>The same as <see cref="Calculate"/>, without its result.</summary>
            internal static void Compute(DateParts latitude, TimeParts longitude, DateTime day, ref DateTime rise, ref DateTime set, ref bool rises, ref bool sets)
            {
                Calculate(latitude, longitude, day, ref rise, ref set, ref rises, ref sets);
            }

            /// <summary>
            /// Finds the moonrise and moonset of the local day that holds the given date. Each flag
            /// tells whether its event happens that day; a time whose event does not happen keeps
            /// the value it came with. Returns whether the moon rises or sets that day.
            /// </summary>
            internal static bool Calculate(DateParts latitude, TimeParts longitude, DateTime day, ref DateTime rise, ref DateTime set, ref bool rises, ref bool sets)
            {
                DateTime midnight = DateTime.SpecifyKind(day.Date, DateTimeKind.Local);
                double start = JulianDay(midnight.ToUniversalTime());
                bool riseFound = false;
                bool setFound = false;
                double before = Altitude(start, latitude.Degrees, longitude.Degrees);
                for (int hour = 1; hour <= 24; hour++)
                {
                    double end = start + hour / 24.0;
                    double after = Altitude(end, latitude.Degrees, longitude.Degrees);
                    if (!riseFound && before < 0 && after >= 0)
                    {
                        rise = midnight.AddDays(Crossing(end - 1 / 24.0, end, latitude.Degrees, longitude.Degrees) - start);
                        riseFound = true;
                    }
                    else if (!setFound && before >= 0 && after < 0)
                    {
                        set = midnight.AddDays(Crossing(end - 1 / 24.0, end, latitude.Degrees, longitude.Degrees) - start);
                        setFound = true;
                    }
                    before = after;
                }
                rises = riseFound;
                sets = setFound;
                return riseFound || setFound;
            }

            // The Julian day of the moment where the altitude changes sign between the two.
            private static double Crossing(double low, double high, double latitude, double longitude)
            {
                bool lowBelow = Altitude(low, latitude, longitude) < 0;
                for (int i = 0; i < 20; i++)
                {
                    double middle = (low + high) / 2;
                    if ((Altitude(middle, latitude, longitude) < 0) == lowBelow)
                    {
                        low = middle;
                    }
                    else
                    {
                        high = middle;
                    }
                }
                return (low + high) / 2;
            }

            // The moon's altitude above its rising altitude (upper limb on the horizon:
            // 0.7275 times the parallax less 34' of refraction), in degrees.
            private static double Altitude(double julianDay, double latitude, double longitude)
            {
                double t = (julianDay - 2451545.0) / 36525.0;
                double lambda = 218.32 + 481267.881 * t + 6.29 * Sin(135.0 + 477198.87 * t) - 1.27 * Sin(259.3 - 413335.36 * t)
                    + 0.66 * Sin(235.7 + 890534.22 * t) + 0.21 * Sin(269.9 + 954397.74 * t) - 0.19 * Sin(357.5 + 35999.05 * t)
                    - 0.11 * Sin(186.5 + 966404.03 * t);
                double beta = 5.13 * Sin(93.3 + 483202.02 * t) + 0.28 * Sin(228.2 + 960400.89 * t) - 0.28 * Sin(318.3 + 6003.15 * t)
                    - 0.17 * Sin(217.6 - 407332.21 * t);
                double parallax = 0.9508 + 0.0518 * Cos(135.0 + 477198.87 * t) + 0.0095 * Cos(259.3 - 413335.36 * t)
                    + 0.0078 * Cos(235.7 + 890534.22 * t) + 0.0028 * Cos(269.9 + 954397.74 * t);
                double obliquity = 23.439 - 0.0130 * t;
                double x = Cos(beta) * Cos(lambda);
                double y = Cos(obliquity) * Cos(beta) * Sin(lambda) - Sin(obliquity) * Sin(beta);
                double z = Sin(obliquity) * Cos(beta) * Sin(lambda) + Cos(obliquity) * Sin(beta);
                double rightAscension = Math.Atan2(y, x) * 180 / Math.PI;
                double declination = Math.Asin(z) * 180 / Math.PI;
                double siderealTime = 280.46061837 + 360.98564736629 * (julianDay - 2451545.0) + longitude;
                double hourAngle = siderealTime - rightAscension;
                double altitude = Math.Asin(Sin(latitude) * Sin(declination) + Cos(latitude) * Cos(declination) * Cos(hourAngle)) * 180 / Math.PI;
                return altitude - (0.7275 * parallax - 34.0 / 60.0);
            }
        }

        private static double ToDegrees(int degrees, int minutes, int seconds, bool negative)
        {
            double value = degrees + minutes / 60.0 + seconds / 3600.0;
            return negative ? -value : value;
        }

        private static double JulianDay(DateTime universalTime)
        {
            return universalTime.ToOADate() + 2415018.5;
        }

        private static double Sin(double degrees)
        {
            return Math.Sin(degrees * Math.PI / 180);
        }

        private static double Cos(double degrees)
        {
            return Math.Cos(degrees * Math.PI / 180);
        }
    }
}
