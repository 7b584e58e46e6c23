/*
 * Handles a click on a grid cell and writes notes about the clicked day into noteBox. The cell
 * text is matched against the displayed year and month and several date sources: DayDates, the
 * daylight dates in DaylightInfo, the four single phase times and the PhaseDates lists. A DateTime
 * is built from the displayed year and month and the cell text.
 * SunMoonCalculator.MoonCalculator.Calculate turns it into lastClickAt and lastRefreshAt, which
 * are shifted on daylight days and then formatted. Every note is appended to noteBox's current
 * text, so the order of the blocks is the order of the notes. HighlightMatches runs last, over the
 * finished text.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace App
{
    sealed public partial class CalendarPanel : IDisposable
    {
        /// <summary>
        /// Runs the whole update in one pass. Any note appended by a click stays in noteBox, since
        /// every block reads the box's current text and writes back the combined string.
        /// </summary>
        void HandleCellContentClick(object sender, DataGridViewCellEventArgs args)
        {
            // Starts at default because it is passed by ref to Holder13.Call below, and C#
            // requires a definite value before a ref argument.
            var calculationDate = default(DateTime);

            // Work goes on only when both values read from args are above their Constants
            // thresholds. The same two values pick the cell from gridView below.
            if (InstanceHolder11.Invoke(args) > Constants.GetResourceId(8032))
            {
                if (SharedInstanceHolder034.Invoke(args) > Constants.GetResourceId(8036))
                {
                    var cellText = string.Empty;
                    // Ends the handler when TextEncoder yields null for the cell. The next line
                    // reads the same cell again by the same two indices to get its text.
                    if (TextEncoder.Invoke(GridCellAccessor.Invoke(gridView, InstanceHolder11.Invoke(args), SharedInstanceHolder034.Invoke(args))) == null) return;
                    cellText = CabinetVane.Invoke(BlockPool.Invoke(TextEncoder.Invoke(GridCellAccessor.Invoke(gridView, InstanceHolder11.Invoke(args), SharedInstanceHolder034.Invoke(args)))));

                    // Returns when ExplorerSlot110 matches the cell text against "", so none of
                    // the notes below are added and noteBox is left unchanged.
                    if (ExplorerSlot110.Call(cellText, ""))
                    {
                        return;
                    }

                    // Start, end and step all come from Constants. Each index must stay inside
                    // both DayDates and dayNames, which are indexed in parallel.
                    for (var index = Constants.GetResourceId(8040); index < Constants.GetResourceId(8048); index += Constants.GetResourceId(8044))
                    {
                        // An entry counts only if its year and month both equal the displayed
                        // ones. The day is then tested against the cell text, so a date from
                        // another month with the same day number adds nothing.
                        if (DisplayYearReader.Call(this) == WriterHolder.Call(ref DayDates[index]))
                        {
                            if (SharedHolder008.Call(this) == DateTimeMonthConverter.Call(ref DayDates[index]))
                            {
                                var dayText = cellText;
                                var dayNumber = DateTimeOrdinalConverter.Call(ref DayDates[index]);
                                // The day number is formatted by IntFormatter and tested against
                                // the cell text. For example, a DayDates entry on day 25 of the
                                // shown month matches a cell whose text passes the test against
                                // the formatted 25.
                                if (ExplorerSlot110.Call(dayText, IntFormatter.Call(ref dayNumber)))
                                {
                                    var dm = noteBox;
                                    // Appends dayNames[index] through the format key 8490.
                                    // ComponentHolder111 reads the existing text, StaticHolder123
                                    // combines it with the new piece, and ControlTextSetter writes
                                    // the result back.
                                    ControlTextSetter.Invoke(dm, StaticHolder123.Call(ComponentHolder111.Invoke(dm), ExplorerSlot114.Call(ResourceStrings.GetKey(8490), dayNames[index])));
                                }
                            }
                        }
                    }

                    // Holder13 fills calculationDate through ref from the displayed year, the
                    // displayed month and the day DateTextParser reads from the cell text.
                    Holder13.Call(ref calculationDate, DisplayYearReader.Call(this), SharedHolder008.Call(this), DateTextParser.Call(cellText));
                    // Every part object is built from this panel's fields plus a kind taken from
                    // Constants. lastClickAt, lastRefreshAt, isDirty and isLoading go in by ref,
                    // and the code below reads lastClickAt and lastRefreshAt as the calculation's
                    // results.
                    bool calculated = SunMoonCalculator.MoonCalculator.Calculate(
                        new SunMoonCalculator.DateParts(firstDayOfWeek, weekRowCount, selectedDay, (SunMoonCalculator.DateParts.Kind)Constants.GetResourceId(8052)),
                        new SunMoonCalculator.TimeParts(selectedMonth, cellPadding, cellSpacing, (SunMoonCalculator.TimeParts.Kind)Constants.GetResourceId(8056)),
                        calculationDate, ref lastClickAt, ref lastRefreshAt, ref isDirty, ref isLoading);

                    // When lastClickAt falls on the same month and day as the date SelfHolder252
                    // reads from DaylightInfo, both timestamps are shifted by InstanceHolder067.
                    // Each gets its own offset, from Constants 8060 and 8068.
                    int clickMonth = DateTimeMonthConverter.Call(ref lastClickAt);
                    var daylightStart = SelfHolder252.Invoke(DaylightInfo);
                    if (clickMonth == DateTimeMonthConverter.Call(ref daylightStart))
                    {
                        int clickDay = DateTimeOrdinalConverter.Call(ref lastClickAt);
                        var daylightStartDay = SelfHolder252.Invoke(DaylightInfo);
                        if (clickDay == DateTimeOrdinalConverter.Call(ref daylightStartDay))
                        {
                            // Each result is assigned back, so the formatted output and the
                            // end-date check below both see the shifted values.
                            lastClickAt = InstanceHolder067.Call(ref lastClickAt, Constants.GetDouble(8060));
                            lastRefreshAt = InstanceHolder067.Call(ref lastRefreshAt, Constants.GetDouble(8068));
                        }
                    }

                    // Month and day are read again from lastClickAt after the start-day block. The
                    // end-day test therefore uses the value that may already have been shifted,
                    // and reordering the two blocks would change which shift applies.
                    int clickEndMonth = DateTimeMonthConverter.Call(ref lastClickAt);
                    var daylightEnd = GlyphHolder.Invoke(DaylightInfo);
                    if (clickEndMonth == DateTimeMonthConverter.Call(ref daylightEnd))
                    {
                        int clickEndDay = DateTimeOrdinalConverter.Call(ref lastClickAt);
                        var daylightEndDay = GlyphHolder.Invoke(DaylightInfo);
                        if (clickEndDay == DateTimeOrdinalConverter.Call(ref daylightEndDay))
                        {
                            // The end-day offsets come from Constants 8076 and 8084, separate from
                            // the start-day ones.
                            lastClickAt = InstanceHolder067.Call(ref lastClickAt, Constants.GetDouble(8076));
                            lastRefreshAt = InstanceHolder067.Call(ref lastRefreshAt, Constants.GetDouble(8084));
                        }
                    }

                    // FormatDateWithZone is applied to lastClickAt once. The same string fills two
                    // slots of the format arguments.
                    var formattedTime = FormatDateWithZone(lastClickAt);
                    var box = noteBox;
                    var currentText = ComponentHolder111.Invoke(box);
                    var format = ResourceStrings.GetKey(8499);
                    // The array size and each slot index come from Constants and must match the
                    // placeholders in format key 8499. Both timestamps are formatted with the same
                    // key, 7563.
                    object[] formatArgs = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(8092));
                    formatArgs[Constants.GetResourceId(8096)] = InstanceHolder054.Call(ref lastClickAt, ResourceStrings.GetKey(7563));
                    formatArgs[Constants.GetResourceId(8100)] = formattedTime;
                    formatArgs[Constants.GetResourceId(8104)] = InstanceHolder054.Call(ref lastRefreshAt, ResourceStrings.GetKey(7563));
                    formatArgs[Constants.GetResourceId(8108)] = formattedTime;
                    ControlTextSetter.Invoke(box, StaticHolder123.Call(currentText, SingletonHolder65.Call(format, formatArgs)));

                    // Unlike the click-time check above, this compares the displayed month, not
                    // lastClickAt, with the daylight start month. The day is then matched against
                    // the cell text, so the note appears only on the cell showing that start day.
                    int displayMonth = SharedHolder008.Call(this);
                    var daylightStartMonth = SelfHolder252.Invoke(DaylightInfo);
                    if (displayMonth == DateTimeMonthConverter.Call(ref daylightStartMonth))
                    {
                        var startText = cellText;
                        var startDate = SelfHolder252.Invoke(DaylightInfo);
                        int startDay = DateTimeOrdinalConverter.Call(ref startDate);
                        if (ExplorerSlot110.Call(startText, IntFormatter.Call(ref startDay)))
                        {
                            var startBox = noteBox;
                            var startBoxText = ComponentHolder111.Invoke(startBox);
                            var startFormat = ResourceStrings.GetKey(8566);
                            var startValue = SelfHolder252.Invoke(DaylightInfo);
                            // Appends the daylight start date, formatted with key 106, through
                            // format key 8566.
                            ControlTextSetter.Invoke(startBox, StaticHolder123.Call(startBoxText, ExplorerSlot114.Call(startFormat, InstanceHolder054.Call(ref startValue, ResourceStrings.GetKey(106)))));
                        }
                    }

                    int displayEndMonth = SharedHolder008.Call(this);
                    var daylightEndMonth = GlyphHolder.Invoke(DaylightInfo);
                    // Mirrors the start-date block using the end date from GlyphHolder and format
                    // key 8593.
                    if (displayEndMonth == DateTimeMonthConverter.Call(ref daylightEndMonth))
                    {
                        var endText = cellText;
                        var endDate = GlyphHolder.Invoke(DaylightInfo);
                        int endDay = DateTimeOrdinalConverter.Call(ref endDate);
                        if (ExplorerSlot110.Call(endText, IntFormatter.Call(ref endDay)))
                        {
                            var endBox = noteBox;
                            var endBoxText = ComponentHolder111.Invoke(endBox);
                            var endFormat = ResourceStrings.GetKey(8593);
                            var endValue = GlyphHolder.Invoke(DaylightInfo);
                            ControlTextSetter.Invoke(endBox, StaticHolder123.Call(endBoxText, ExplorerSlot114.Call(endFormat, InstanceHolder054.Call(ref endValue, ResourceStrings.GetKey(106)))));
                        }
                    }

                    // Each of the four phase blocks checks year, then month, then the cell text
                    // against the phase's day. On a match it appends the raw time and the value
                    // SlotGauge.Call gives from it, both formatted with key 8667, plus
                    // FormatDateWithZone of the SlotGauge value.
                    if (DisplayYearReader.Call(this) == WriterHolder.Call(ref NewMoonTime))
                    {
                        if (SharedHolder008.Call(this) == DateTimeMonthConverter.Call(ref NewMoonTime))
                        {
                            var t = cellText;
                            int phaseDay = DateTimeOrdinalConverter.Call(ref NewMoonTime);
                            if (ExplorerSlot110.Call(t, IntFormatter.Call(ref phaseDay)))
                            {
                                var phaseBox = noteBox;
                                var hold = ComponentHolder111.Invoke(phaseBox);
                                var phaseFormat = ResourceStrings.GetKey(8620);
                                var universalText = InstanceHolder054.Call(ref NewMoonTime, ResourceStrings.GetKey(8667));
                                var localTime = SlotGauge.Call(ref NewMoonTime);
                                // StringFormatter2 takes the format and three values. Here that
                                // means the phase time, the SlotGauge value and the zone text, in
                                // that order.
                                ControlTextSetter.Invoke(phaseBox, StaticHolder123.Call(hold, StringFormatter2.Call(phaseFormat, universalText, InstanceHolder054.Call(ref localTime, ResourceStrings.GetKey(8667)), FormatDateWithZone(SlotGauge.Call(ref NewMoonTime)))));
                            }
                        }
                    }

                    // Same pattern for FirstQuarterTime with format key 8692.
                    if (DisplayYearReader.Call(this) == WriterHolder.Call(ref FirstQuarterTime))
                    {
                        if (SharedHolder008.Call(this) == DateTimeMonthConverter.Call(ref FirstQuarterTime))
                        {
                            var t = cellText;
                            int phaseDay = DateTimeOrdinalConverter.Call(ref FirstQuarterTime);
                            if (ExplorerSlot110.Call(t, IntFormatter.Call(ref phaseDay)))
                            {
                                var phaseBox = noteBox;
                                var hold = ComponentHolder111.Invoke(phaseBox);
                                var phaseFormat = ResourceStrings.GetKey(8692);
                                var universalText = InstanceHolder054.Call(ref FirstQuarterTime, ResourceStrings.GetKey(8667));
                                var localTime = SlotGauge.Call(ref FirstQuarterTime);
                                ControlTextSetter.Invoke(phaseBox, StaticHolder123.Call(hold, StringFormatter2.Call(phaseFormat, universalText, InstanceHolder054.Call(ref localTime, ResourceStrings.GetKey(8667)), FormatDateWithZone(SlotGauge.Call(ref FirstQuarterTime)))));
                            }
                        }
                    }

                    // Same pattern for FullMoonTime with format key 8739.
                    if (DisplayYearReader.Call(this) == WriterHolder.Call(ref FullMoonTime))
                    {
                        if (SharedHolder008.Call(this) == DateTimeMonthConverter.Call(ref FullMoonTime))
                        {
                            var t = cellText;
                            int phaseDay = DateTimeOrdinalConverter.Call(ref FullMoonTime);
                            if (ExplorerSlot110.Call(t, IntFormatter.Call(ref phaseDay)))
                            {
                                var phaseBox = noteBox;
                                var hold = ComponentHolder111.Invoke(phaseBox);
                                var phaseFormat = ResourceStrings.GetKey(8739);
                                var universalText = InstanceHolder054.Call(ref FullMoonTime, ResourceStrings.GetKey(8667));
                                var localTime = SlotGauge.Call(ref FullMoonTime);
                                ControlTextSetter.Invoke(phaseBox, StaticHolder123.Call(hold, StringFormatter2.Call(phaseFormat, universalText, InstanceHolder054.Call(ref localTime, ResourceStrings.GetKey(8667)), FormatDateWithZone(SlotGauge.Call(ref FullMoonTime)))));
                            }
                        }
                    }

                    // Same pattern for LastQuarterTime with format key 8786.
                    if (DisplayYearReader.Call(this) == WriterHolder.Call(ref LastQuarterTime))
                    {
                        if (SharedHolder008.Call(this) == DateTimeMonthConverter.Call(ref LastQuarterTime))
                        {
                            var t = cellText;
                            int phaseDay = DateTimeOrdinalConverter.Call(ref LastQuarterTime);
                            if (ExplorerSlot110.Call(t, IntFormatter.Call(ref phaseDay)))
                            {
                                var phaseBox = noteBox;
                                var hold = ComponentHolder111.Invoke(phaseBox);
                                var phaseFormat = ResourceStrings.GetKey(8786);
                                var universalText = InstanceHolder054.Call(ref LastQuarterTime, ResourceStrings.GetKey(8667));
                                var localTime = SlotGauge.Call(ref LastQuarterTime);
                                ControlTextSetter.Invoke(phaseBox, StaticHolder123.Call(hold, StringFormatter2.Call(phaseFormat, universalText, InstanceHolder054.Call(ref localTime, ResourceStrings.GetKey(8667)), FormatDateWithZone(SlotGauge.Call(ref LastQuarterTime)))));
                            }
                        }
                    }

                    // Walks the PhaseDates lists by index, with bounds and step from Constants.
                    // listIndex also selects monthNames[listIndex], so both collections must cover
                    // the range. Here only the month and the day text are compared, not the year.
                    for (var listIndex = Constants.GetResourceId(8112); listIndex < Constants.GetResourceId(8148); listIndex += Constants.GetResourceId(8144))
                    {
                        foreach (DateTime listedDate in PhaseDates[listIndex])
                        {
                            var date = listedDate;
                            if (SharedHolder008.Call(this) == DateTimeMonthConverter.Call(ref date))
                            {
                                var t = cellText;
                                int listedDay = DateTimeOrdinalConverter.Call(ref date);
                                if (ExplorerSlot110.Call(t, IntFormatter.Call(ref listedDay)))
                                {
                                    var listBox = noteBox;
                                    var hold = ComponentHolder111.Invoke(listBox);
                                    var listFormat = ResourceStrings.GetKey(8833);
                                    // The array size and slot indices come from Constants and must
                                    // match format key 8833. The slots hold the list's monthNames
                                    // entry, the date, the SlotGauge value and that value's zone
                                    // text.
                                    object[] values = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(8116));
                                    values[Constants.GetResourceId(8120)] = monthNames[listIndex];
                                    values[Constants.GetResourceId(8124)] = InstanceHolder054.Call(ref date, ResourceStrings.GetKey(8667));
                                    var localDate = SlotGauge.Call(ref date);
                                    values[Constants.GetResourceId(8128)] = InstanceHolder054.Call(ref localDate, ResourceStrings.GetKey(8667));
                                    values[Constants.GetResourceId(8132)] = FormatDateWithZone(SlotGauge.Call(ref date));
                                    ControlTextSetter.Invoke(listBox, StaticHolder123.Call(hold, SingletonHolder65.Call(listFormat, values)));
                                    // Only when SelfHolder1232's value for ParentForm equals the
                                    // Constants value are ShowMoonPhases and ActiveFilter set. A
                                    // later match in the loop overwrites ActiveFilter with its own
                                    // monthNames entry.
                                    if (SelfHolder1232.Invoke(ParentForm) == Constants.GetResourceId(8136))
                                    {
                                        ShowMoonPhases = Constants.GetResourceId(8140) != 0;
                                        ActiveFilter = monthNames[listIndex];
                                    }

                                    // bodyPanel is refreshed once for every matching listed date,
                                    // not once per click.
                                    PanelRefresher.Invoke(bodyPanel);
                                }
                            }
                        }
                    }

                    // todayMarked records whether the clicked cell is today's cell. The block
                    // after the check sets HintLabel the other way when it is not. Year, month and
                    // day of today each come from a separate SharedInstanceHolder086 call.
                    var todayMarked = false;
                    int displayYear = DisplayYearReader.Call(this);
                    var today = SharedInstanceHolder086.Call();
                    if (displayYear == WriterHolder.Call(ref today))
                    {
                        int shownMonth = SharedHolder008.Call(this);
                        var todayForMonth = SharedInstanceHolder086.Call();
                        if (shownMonth == DateTimeMonthConverter.Call(ref todayForMonth))
                        {
                            var t = cellText;
                            var todayForDay = SharedInstanceHolder086.Call();
                            int todayDay = DateTimeOrdinalConverter.Call(ref todayForDay);
                            if (ExplorerSlot110.Call(t, IntFormatter.Call(ref todayDay)))
                            {
                                ControlEnabler.Invoke(HintLabel, Constants.GetResourceId(8152) != 0);
                                // When the cell shows today's date, HintLabel gets the Constants
                                // 8152 state and noteBox gets the value from InstanceHolder017.
                                SelfHolder88.Invoke(noteBox, InstanceHolder017.Call());
                                todayMarked = true;
                            }
                        }
                    }

                    if (!todayMarked)
                    {
                        // Otherwise HintLabel gets the Constants 8156 state, so it is set on every
                        // click that reaches this point.
                        ControlEnabler.Invoke(HintLabel, Constants.GetResourceId(8156) != 0);
                    }

                    // These calls run after all appends so they cover every note added above. Each
                    // pairs a key string with a value from its own provider and passes two flags
                    // taken from Constants.
                    LicenseManager.HighlightMatches(noteBox, ResourceStrings.GetKey(8872), AscendingSortProvider.Call(), Constants.GetResourceId(8160) != 0, Constants.GetResourceId(8164) != 0);
                    LicenseManager.HighlightMatches(noteBox, ResourceStrings.GetKey(8901), HighlightColorHolder.Call(), Constants.GetResourceId(8168) != 0, Constants.GetResourceId(8172) != 0);
                    LicenseManager.HighlightMatches(noteBox, ResourceStrings.GetKey(8924), ComponentHolder082.Call(), Constants.GetResourceId(8176) != 0, Constants.GetResourceId(8180) != 0);
                    LicenseManager.HighlightMatches(noteBox, ResourceStrings.GetKey(8979), XmlCursor.Call(), Constants.GetResourceId(8184) != 0, Constants.GetResourceId(8188) != 0);
                    LicenseManager.HighlightMatches(noteBox, ResourceStrings.GetKey(9010), ToastMessage.Call(), Constants.GetResourceId(8192) != 0, Constants.GetResourceId(8196) != 0);
                    // StaticHolder004 combines all dayNames with the string from key 9047 into one
                    // string. That string is then highlighted the same way as the fixed keys
                    // above.
                    string dayNameList = StaticHolder004.Call(ResourceStrings.GetKey(9047), ((IEnumerable<string>)dayNames).ToArray());
                    LicenseManager.HighlightMatches(noteBox, dayNameList, SharedInstanceHolder099.Call(), Constants.GetResourceId(8200) != 0, Constants.GetResourceId(8204) != 0);
                }
            }
        }
    }
}
