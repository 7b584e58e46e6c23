using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// One block of the moon report: the name of the month, then one line per slot of the
        /// phase table (MoonPhase order) with the dates of that phase that fall in this month of
        /// the report's year.
        /// </summary>
        private string BuildCalendarReport(DateTime year, int month, List<DateTime>[] phaseTable)
        {
            StringBuilder block = new StringBuilder(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month));
            for (int slot = 0; slot < phaseTable.Length; slot++)
            {
                block.Append(Environment.NewLine).Append((MoonPhaseCalculator.MoonPhase)slot).Append(':');
                foreach (DateTime date in phaseTable[slot] ?? new List<DateTime>())
                {
                    if (date.Year == year.Year && date.Month == month)
                    {
                        block.Append(' ').Append(date.ToString("g", CultureInfo.CurrentCulture));
                    }
                }
            }
            return block.ToString();
        }
    }
}
