using System;

namespace App
{
    public sealed partial class LicenseManager
    {
        /// <summary>
        /// The number of days of the month in the given year.
        /// </summary>
        private static int DaysInMonth(int month, int year)
        {
            return DateTime.DaysInMonth(year, month);
        }
    }
}
