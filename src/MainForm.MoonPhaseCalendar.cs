/*
 * Builds a year report for the year typed into encodingCombo and shows it in OutputBox. First a
 * calendar text is written and its placeholder keys are highlighted and then replaced with date
 * values. After that a StringBuilder collects MoonPhaseCalculator listings, four mean phase times,
 * the time zone's two daylight change dates for that year, and a day-by-day pair of times computed
 * for a fixed location. The year is read again from the control each time it is needed, and the
 * StringBuilder text reaches OutputBox only at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace App
{

	public sealed partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Event handler; sender and eventArgs are not read. OutputBox is written twice: once
		/// through ControlTextSetter for the calendar part, and once at the end from the
		/// StringBuilder.
		/// </summary>
		private void ShowMoonReport(object sender, EventArgs eventArgs)
		{
			Initializer.Call(OutputBox);
			// The m loop below indexes calendarDates, so that loop's bounds must stay inside the
			// array GetCalendarDates returns for the parsed year.
			System.DateTime[] calendarDates = LicenseManager.GetCalendarDates(YearParser.Invoke(InstanceHolder1012.Call(encodingCombo)));
			ControlTextSetter.Call(OutputBox, BlockPool.Call(LicenseManager.BuildCalendarText(YearParser.Invoke(InstanceHolder1012.Call(encodingCombo)))));
			// Highlighting runs before the ReplaceText call below on the same key 3889; in the
			// reverse order the key text would already be gone and nothing would match.
			LicenseManager.HighlightMatches(OutputBox, ResourceStrings.GetKey(3889), GeometryPool.Invoke(), Constants.GetResourceId(41428) != 0, Constants.GetResourceId(41432) != 0);
			RichTextBox box = OutputBox;
			string todayKey = ResourceStrings.GetKey(3889);
			string dayFormat = ResourceStrings.GetKey(139307);
			// now is copied into a local because DateTimeOrdinalConverter takes its argument by
			// ref.
			DateTime now = SharedInstanceHolder086.Invoke();
			LicenseManager.ReplaceText(box, todayKey, ExplorerSlot114.Invoke(dayFormat, DateTimeOrdinalConverter.Invoke(ref now)));
			// Each pass highlights one placeholder, built from format 2774 with offset 41440 plus
			// m. It then replaces a second placeholder, built with offset 41452 plus m, with a
			// value taken from calendarDates[m].
			for (int m = Constants.GetResourceId(41436); m < Constants.GetResourceId(41460); m += Constants.GetResourceId(41456))
			{
				LicenseManager.HighlightMatches(OutputBox, ExplorerSlot114.Invoke(ResourceStrings.GetKey(2774), Constants.GetResourceId(41440) + m), HighlightStyleProvider.Invoke(), Constants.GetResourceId(41444) != 0, Constants.GetResourceId(41448) != 0);

				LicenseManager.ReplaceText(OutputBox, ExplorerSlot114.Invoke(ResourceStrings.GetKey(2774), Constants.GetResourceId(41452) + m), ExplorerSlot114.Invoke(ResourceStrings.GetKey(139307), DateTimeOrdinalConverter.Invoke(ref calendarDates[m])));
			}
			SharedInstanceHolder095.Call(OutputBox);
			StringBuilder x = ExplorerSlot121.Invoke();
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(NewLineProvider.Invoke(), ResourceStrings.GetKey(139349)));
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(NewLineProvider.Invoke(), ResourceStrings.GetKey(139470)));
			StringBuilderAppender.Call(x, SelfHolder422.Invoke(NewLineProvider.Invoke(), ResourceStrings.GetKey(139349), NewLineProvider.Invoke(), NewLineProvider.Invoke()));

			DateTime y = default;
			// Holder13 fills y in place through ref from the year text and two constants; y is the
			// only date input MoonPhaseCalculator and BuildCalendarReport receive.
			Holder13.Invoke(ref y, YearReader.Read(InstanceHolder1012.Call(encodingCombo)), Constants.GetResourceId(41464), Constants.GetResourceId(41468));

			var calculator = new MoonPhaseCalculator(y);

			List<DateTime>[] moonPhaseTable = DateTimeListArrayFactory.CreateDateTimeListArray(Constants.GetResourceId(41472));
			Array phases = ArrayFactory2.Invoke(QueueHolder.Invoke(typeof(MoonPhaseCalculator.MoonPhase).TypeHandle));

			// k indexes both moonPhaseTable and the phases array, so the bound must not exceed
			// either length. Each slot holds the list GetPhases returns for the enum value at the
			// same index.
			for (int k = Constants.GetResourceId(41476); k < Constants.GetResourceId(41484); k += Constants.GetResourceId(41480))
			{
				moonPhaseTable[k] = calculator.GetPhases((MoonPhaseCalculator.MoonPhase)SelfHolder94.Call(phases, k));
			}

			// Every call to BuildCalendarReport gets y, the index l and the full phase table, and
			// a newline separates the resulting blocks.
			for (int l = Constants.GetResourceId(41488); l < Constants.GetResourceId(41496); l += Constants.GetResourceId(41492))
			{
				LineAppender.Call(x, BuildCalendarReport(y, l, moonPhaseTable));
				StringBuilderAppender.Call(x, NewLineProvider.Invoke());
			}

			StringBuilderAppender.Call(x, ResourceStrings.GetKey(139515));
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(NewLineProvider.Invoke(), ResourceStrings.GetKey(139671)));
			StringBuilderAppender.Call(x, SelfHolder422.Invoke(NewLineProvider.Invoke(), ResourceStrings.GetKey(139515), NewLineProvider.Invoke(), NewLineProvider.Invoke()));

			// Each of the four mean phase times is formatted twice by FormatLocalTime with
			// different second arguments, and both results fill format 139751.
			DateTime firstPhaseTime = calculator.GetPhaseDateTime((MoonPhaseCalculator.MeanPhase)Constants.GetResourceId(41500));
			StringBuilderAppender.Call(x, ResourceStrings.GetKey(139708));
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(ExplorerSlot15.Invoke(ResourceStrings.GetKey(139751), LicenseManager.FormatLocalTime(firstPhaseTime, Constants.GetResourceId(41504)), LicenseManager.FormatLocalTime(firstPhaseTime, Constants.GetResourceId(41508))), NewLineProvider.Invoke()));
			DateTime secondPhaseTime = calculator.GetPhaseDateTime((MoonPhaseCalculator.MeanPhase)Constants.GetResourceId(41512));
			StringBuilderAppender.Call(x, ResourceStrings.GetKey(139768));
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(ExplorerSlot15.Invoke(ResourceStrings.GetKey(139751), LicenseManager.FormatLocalTime(secondPhaseTime, Constants.GetResourceId(41516)), LicenseManager.FormatLocalTime(secondPhaseTime, Constants.GetResourceId(41520))), NewLineProvider.Invoke()));
			DateTime thirdPhaseTime = calculator.GetPhaseDateTime((MoonPhaseCalculator.MeanPhase)Constants.GetResourceId(41524));
			StringBuilderAppender.Call(x, ResourceStrings.GetKey(139811));
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(ExplorerSlot15.Invoke(ResourceStrings.GetKey(139751), LicenseManager.FormatLocalTime(thirdPhaseTime, Constants.GetResourceId(41528)), LicenseManager.FormatLocalTime(thirdPhaseTime, Constants.GetResourceId(41532))), NewLineProvider.Invoke()));
			DateTime fourthPhaseTime = calculator.GetPhaseDateTime((MoonPhaseCalculator.MeanPhase)Constants.GetResourceId(41536));
			StringBuilderAppender.Call(x, ResourceStrings.GetKey(139854));
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(ExplorerSlot15.Invoke(ResourceStrings.GetKey(139751), LicenseManager.FormatLocalTime(fourthPhaseTime, Constants.GetResourceId(41540)), LicenseManager.FormatLocalTime(fourthPhaseTime, Constants.GetResourceId(41544))), NewLineProvider.Invoke()));
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(NewLineProvider.Invoke(), ResourceStrings.GetKey(139897)));
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(NewLineProvider.Invoke(), ResourceStrings.GetKey(139974)));
			StringBuilderAppender.Call(x, SelfHolder422.Invoke(NewLineProvider.Invoke(), ResourceStrings.GetKey(139897), NewLineProvider.Invoke(), NewLineProvider.Invoke()));

			// daylight is computed once for the year and read again inside the day loop below to
			// find the two change dates.
			DaylightTime daylight = GaugeHolder.Call(TimeZoneProvider.Invoke(), YearReader.Read(InstanceHolder1012.Call(encodingCombo)));
			string daylightStartFormat = ResourceStrings.GetKey(140019);
			DateTime daylightStart = SelfHolder252.Call(daylight);
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(ExplorerSlot114.Invoke(daylightStartFormat, InstanceHolder054.Invoke(ref daylightStart, ResourceStrings.GetKey(106))), NewLineProvider.Invoke()));
			string daylightEndFormat = ResourceStrings.GetKey(140048);
			DateTime daylightEnd = GlyphHolder.Call(daylight);
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(ExplorerSlot114.Invoke(daylightEndFormat, InstanceHolder054.Invoke(ref daylightEnd, ResourceStrings.GetKey(106))), NewLineProvider.Invoke()));

			// The location comes from constants, not from user input; these six values feed both
			// the header text and every Compute call.
			int latitudeDegrees = Constants.GetResourceId(41548);
			int latitudeMinutes = Constants.GetResourceId(41552);
			int latitudeSeconds = Constants.GetResourceId(41556);
			int longitudeDegrees = Constants.GetResourceId(41560);
			int longitudeMinutes = Constants.GetResourceId(41564);
			int longitudeSeconds = Constants.GetResourceId(41568);

			// Degrees are stored as plain ints, while minutes and seconds are first formatted with
			// format 140196; the array is then passed to SingletonHolder65 with format 140077.
			object[] locationValues = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(41572));
			locationValues[Constants.GetResourceId(41576)] = latitudeDegrees;
			locationValues[Constants.GetResourceId(41580)] = StaticHolder115.Invoke(ref latitudeMinutes, ResourceStrings.GetKey(140196));
			locationValues[Constants.GetResourceId(41584)] = StaticHolder115.Invoke(ref latitudeSeconds, ResourceStrings.GetKey(140196));
			locationValues[Constants.GetResourceId(41588)] = longitudeDegrees;
			locationValues[Constants.GetResourceId(41592)] = StaticHolder115.Invoke(ref longitudeMinutes, ResourceStrings.GetKey(140196));
			locationValues[Constants.GetResourceId(41596)] = StaticHolder115.Invoke(ref longitudeSeconds, ResourceStrings.GetKey(140196));
			string locationText = SingletonHolder65.Invoke(ResourceStrings.GetKey(140077), locationValues);

			// firstFlag, secondFlag, startTime and endTime are set once here and passed by ref to
			// every Compute call, so whatever one day's call leaves in them is the starting state
			// for the next day.
			bool firstFlag = Constants.GetResourceId(41600) != 0;
			bool secondFlag = Constants.GetResourceId(41604) != 0;
			DateTime startTime = SharedInstanceHolder086.Invoke();
			DateTime endTime = SharedInstanceHolder086.Invoke();
			DateTime day = default;
			// day is the running date for the month loop. It starts from the year text and two
			// constants and only moves forward at the end of the inner and outer loops.
			Holder13.Invoke(ref day, YearReader.Read(InstanceHolder1012.Call(encodingCombo)), Constants.GetResourceId(41608), Constants.GetResourceId(41612));
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(NewLineProvider.Invoke(), ResourceStrings.GetKey(140201)));
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(NewLineProvider.Invoke(), ExplorerSlot114.Invoke(ResourceStrings.GetKey(140353), locationText)));
			StringBuilderAppender.Call(x, SelfHolder422.Invoke(NewLineProvider.Invoke(), ResourceStrings.GetKey(140201), NewLineProvider.Invoke(), NewLineProvider.Invoke()));
			StringBuilderAppender.Call(x, StaticHolder123.Invoke(ExplorerSlot114.Invoke(ResourceStrings.GetKey(2774), ResourceStrings.GetKey(140424)), NewLineProvider.Invoke()));

			for (int month = Constants.GetResourceId(41616); month <= Constants.GetResourceId(41688); month += Constants.GetResourceId(41684))
			{

				// Each month block starts with a header line that formats the current day with
				// format 140486.
				StringBuilderAppender.Call(x, Aligner.Invoke(ExplorerSlot114.Invoke(ResourceStrings.GetKey(140475), InstanceHolder054.Invoke(ref day, ResourceStrings.GetKey(140486))), NewLineProvider.Invoke(), NewLineProvider.Invoke()));

				// daysInMonth combines a value read from day with the loop counter month, so day
				// must stay in step with month for the count and the printed dates to agree.
				int daysInMonth = LabelHolder2.Invoke(WriterHolder.Invoke(ref day), month);
				for (int j = Constants.GetResourceId(41620); j <= daysInMonth; j += Constants.GetResourceId(41672))
				{
					SunMoonCalculator.MoonCalculator.Compute(new SunMoonCalculator.DateParts(latitudeDegrees, latitudeMinutes, latitudeSeconds, (SunMoonCalculator.DateParts.Hemisphere)Constants.GetResourceId(41624)),
						new SunMoonCalculator.TimeParts(longitudeDegrees, longitudeMinutes, longitudeSeconds, (SunMoonCalculator.TimeParts.Hemisphere)Constants.GetResourceId(41628)), day,
						ref startTime, ref endTime, ref firstFlag, ref secondFlag);

					// Only startTime's month, and then its day value, are matched against the
					// first change date. When both match, startTime and endTime are each shifted
					// by their own constant.
					DateTime changeStart = SelfHolder252.Call(daylight);
					if (DateTimeMonthConverter.Invoke(ref startTime) == DateTimeMonthConverter.Invoke(ref changeStart))
					{
						DateTime changeStartDay = SelfHolder252.Call(daylight);
						if (DateTimeOrdinalConverter.Invoke(ref startTime) == DateTimeOrdinalConverter.Invoke(ref changeStartDay))
						{
							startTime = InstanceHolder067.Invoke(ref startTime, Constants.GetDouble(41632));
							endTime = InstanceHolder067.Invoke(ref endTime, Constants.GetDouble(41640));
						}
					}

					// This is the same check against the second change date, using a separate pair
					// of shift constants; a day that matches both change dates gets both shifts.
					DateTime changeEnd = GlyphHolder.Call(daylight);
					if (DateTimeMonthConverter.Invoke(ref startTime) == DateTimeMonthConverter.Invoke(ref changeEnd))
					{
						DateTime changeEndDay = GlyphHolder.Call(daylight);
						if (DateTimeOrdinalConverter.Invoke(ref startTime) == DateTimeOrdinalConverter.Invoke(ref changeEndDay))
						{
							startTime = InstanceHolder067.Invoke(ref startTime, Constants.GetDouble(41648));
							endTime = InstanceHolder067.Invoke(ref endTime, Constants.GetDouble(41656));
						}
					}

					StringBuilderAppender.Call(x, StaticHolder123.Invoke(ExplorerSlot15.Invoke(ResourceStrings.GetKey(140503), GetTimeZoneName(startTime), GetTimeZoneName(endTime)), NewLineProvider.Invoke()));

					// day does not advance after the last day of the month. The step after the
					// inner loop moves it on instead, so the next month's header and day count
					// depend on that single step.
					day = j < daysInMonth ? SelfHolder092.Invoke(ref day, Constants.GetDouble(41664)) : day;
				}

				day = SelfHolder092.Invoke(ref day, Constants.GetDouble(41676));
			}
			// Nothing appended to x appears in OutputBox before this call.
			StaticHolder104.Call(OutputBox, BlockPool.Call(x));
		}
	}
}
