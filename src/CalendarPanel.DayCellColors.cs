/*
 * Handles the calendar grid's events and its month navigation. A cell click clears and refills the
 * note box, sets ShowMoonPhases and shows the body panel. Cell formatting colours a day cell by
 * comparing its text with day numbers taken from stored dates. The checks run in a fixed order, so
 * a later match overrides an earlier colour. Navigation handlers change the stored year or month
 * through helper calls, then call LoadMonth with the values read back. AdvanceMonth builds a new
 * date, stores its year and month on this panel, and returns it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Drawing;
using System.Resources;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
namespace App{
public sealed partial class CalendarPanel: System.IDisposable
{
  private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
  {
    this.noteBox.Text = "";
    // The box is emptied first and then overwritten with the helper's result, so no earlier note
    // text survives.
    this.noteBox.Text = ComponentHolder027.Invoke();
    // ShowMoonPhases is true only when the constant read here is nonzero.
    this.ShowMoonPhases = Constants.GetResourceId(8208) != 0;
    this.bodyPanel.Visible = true;
  }
  private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
  {
    // Null and DBNull values both skip all the checks below, so empty cells keep the grid's
    // default style.
    if( e.Value != null)
    {
      if( e.Value != DBNull.Value)
      {
        DataGridViewCell cell = this.gridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
        // cellText is computed once and reused by every check. Each check matches it against a day
        // number turned into text, using ExplorerSlot110. A match therefore depends on that text
        // comparison, not on the cell's row or column.
        string cellText = CabinetVane.Apply(e.Value.ToString());
        // The bounds and step come from constants, and every index they produce must be valid for
        // DayDates, or the indexing below throws.
        for (int dayIndex = Constants.GetResourceId(8212); dayIndex < Constants.GetResourceId(8220); dayIndex += Constants.GetResourceId(8216))
        {
          // Both the year and the month of the entry must equal the panel's values before the day
          // is compared. A date in another month with the same day number therefore leaves the
          // cell alone.
          if ((YearReader.Invoke(this)) == (WriterHolder.Invoke(ref this.DayDates[dayIndex])))
          {
            if ((SharedHolder008.Invoke(this)) == (DateTimeMonthConverter.Invoke(ref this.DayDates[dayIndex])))
            {
              string dayText = cellText;
              int day = DateTimeOrdinalConverter.Invoke(ref this.DayDates[dayIndex]);
              if (ExplorerSlot110.Invoke(dayText, IntFormatter.Invoke(ref day)))
              {
                e.CellStyle.BackColor = ComponentHolder092.Invoke();
              }
            }
          }
        }
        // The daylight start and end checks compare only the month read from DaylightInfo, not the
        // year, unlike the DayDates and moon-time checks.
        int startMonth = SharedHolder008.Invoke(this);
        DateTime daylightStart = SelfHolder252.Apply(this.DaylightInfo);
        if ((startMonth) == (DateTimeMonthConverter.Invoke(ref daylightStart)))
        {
          string startText = cellText;
          DateTime daylightStartAgain = SelfHolder252.Apply(this.DaylightInfo);
          int startDay = DateTimeOrdinalConverter.Invoke(ref daylightStartAgain);
          if (ExplorerSlot110.Invoke(startText, IntFormatter.Invoke(ref startDay)))
          {
            // Start and end dates use the same colour. They run after the DayDates loop, so they
            // replace its colour on a shared day.
            e.CellStyle.BackColor = SharedInstanceHolder078.Invoke();
          }
        }
        int endMonth = SharedHolder008.Invoke(this);
        DateTime daylightEnd = GlyphHolder.Apply(this.DaylightInfo);
        if ((endMonth) == (DateTimeMonthConverter.Invoke(ref daylightEnd)))
        {
          string endText = cellText;
          DateTime daylightEndAgain = GlyphHolder.Apply(this.DaylightInfo);
          int endDay = DateTimeOrdinalConverter.Invoke(ref daylightEndAgain);
          if (ExplorerSlot110.Invoke(endText, IntFormatter.Invoke(ref endDay)))
          {
            e.CellStyle.BackColor = SharedInstanceHolder078.Invoke();
          }
        }
        // NewMoonTime, FirstQuarterTime, FullMoonTime and LastQuarterTime are checked the same way
        // and all set the ExplorerSlot111 colour. Where two fall on one day, the result is the
        // same.
        if ((YearReader.Invoke(this)) == (WriterHolder.Invoke(ref this.NewMoonTime)))
        {
          if ((SharedHolder008.Invoke(this)) == (DateTimeMonthConverter.Invoke(ref this.NewMoonTime)))
          {
            string newMoonText = cellText;
            int newMoonDay = DateTimeOrdinalConverter.Invoke(ref this.NewMoonTime);
            if (ExplorerSlot110.Invoke(newMoonText, IntFormatter.Invoke(ref newMoonDay)))
            {
              e.CellStyle.BackColor = ExplorerSlot111.Invoke();
            }
          }
        }
        if ((YearReader.Invoke(this)) == (WriterHolder.Invoke(ref this.FirstQuarterTime)))
        {
          if ((SharedHolder008.Invoke(this)) == (DateTimeMonthConverter.Invoke(ref this.FirstQuarterTime)))
          {
            string firstQuarterText = cellText;
            int firstQuarterDay = DateTimeOrdinalConverter.Invoke(ref this.FirstQuarterTime);
            if (ExplorerSlot110.Invoke(firstQuarterText, IntFormatter.Invoke(ref firstQuarterDay)))
            {
              e.CellStyle.BackColor = ExplorerSlot111.Invoke();
            }
          }
        }
        if ((YearReader.Invoke(this)) == (WriterHolder.Invoke(ref this.FullMoonTime)))
        {
          if ((SharedHolder008.Invoke(this)) == (DateTimeMonthConverter.Invoke(ref this.FullMoonTime)))
          {
            string fullMoonText = cellText;
            int fullMoonDay = DateTimeOrdinalConverter.Invoke(ref this.FullMoonTime);
            if (ExplorerSlot110.Invoke(fullMoonText, IntFormatter.Invoke(ref fullMoonDay)))
            {
              e.CellStyle.BackColor = ExplorerSlot111.Invoke();
            }
          }
        }
        if ((YearReader.Invoke(this)) == (WriterHolder.Invoke(ref this.LastQuarterTime)))
        {
          if ((SharedHolder008.Invoke(this)) == (DateTimeMonthConverter.Invoke(ref this.LastQuarterTime)))
          {
            string lastQuarterText = cellText;
            int lastQuarterDay = DateTimeOrdinalConverter.Invoke(ref this.LastQuarterTime);
            if (ExplorerSlot110.Invoke(lastQuarterText, IntFormatter.Invoke(ref lastQuarterDay)))
            {
              e.CellStyle.BackColor = ExplorerSlot111.Invoke();
            }
          }
        }
        // Each PhaseDates list is compared by month only. A cell is recoloured only while
        // ColorComparer reports that its style colour matches the ComponentHolder092 colour, the
        // one the DayDates loop assigns. Earlier matches from the daylight or moon-time checks can
        // prevent this step.
        for (int phaseIndex = Constants.GetResourceId(8224); phaseIndex < Constants.GetResourceId(8236); phaseIndex += Constants.GetResourceId(8232))
        {
          // The enumerator is disposed in the finally block, matching what a foreach over the list
          // would do, even if a helper throws.
          List<DateTime>.Enumerator phaseEnumerator = this.PhaseDates[phaseIndex].GetEnumerator();
          try
          {
            while (phaseEnumerator.MoveNext())
            {
              DateTime phaseDate = phaseEnumerator.Current;
              if ((SharedHolder008.Invoke(this)) == (DateTimeMonthConverter.Invoke(ref phaseDate)))
              {
                string phaseText = cellText;
                int phaseDay = DateTimeOrdinalConverter.Invoke(ref phaseDate);
                if (ExplorerSlot110.Invoke(phaseText, IntFormatter.Invoke(ref phaseDay)))
                {
                  if (ColorComparer.Invoke(StyleColorReader.Apply(e.CellStyle), ComponentHolder092.Invoke()))
                  {
                    // The index equal to the constant 8228 gets the PhaseColorHolder colour; every
                    // other index gets the InstanceHolder135 colour.
                    e.CellStyle.BackColor = phaseIndex == Constants.GetResourceId(8228) ? PhaseColorHolder.Invoke() : InstanceHolder135.Invoke();
                  }
                }
              }
            }
          }
          finally
          {
              phaseEnumerator.Dispose();
          }
        }
        // OpenedAt is checked last, so its back colour wins over every earlier match. It is the
        // only check that also sets ForeColor and Font.
        if ((YearReader.Invoke(this)) == (WriterHolder.Invoke(ref this.OpenedAt)))
        {
          if ((SharedHolder008.Invoke(this)) == (DateTimeMonthConverter.Invoke(ref this.OpenedAt)))
          {
            string openedText = cellText;
            int openedDay = DateTimeOrdinalConverter.Invoke(ref this.OpenedAt);
            if (ExplorerSlot110.Invoke(openedText, IntFormatter.Invoke(ref openedDay)))
            {
              e.CellStyle.BackColor = InstanceHolder017.Invoke();
              e.CellStyle.ForeColor = ReadyMessages.Invoke();
              e.CellStyle.Font = FontFactory.Invoke(ResourceStrings.GetKey(8002), Constants.GetSingle(8240), (FontStyle)Constants.GetResourceId(8244));
            }
          }
        }
      }
    }
  }
  private void OnGridFocusChanged(object sender, EventArgs e)
  {
    bool state = ComponentHolder084.Apply(this.gridView);
  }
  private void OnGridSelectionChanged(object sender, EventArgs e)
  {
    bool state = ComponentHolder084.Apply(this.gridView);
  }
  public void Dispose()
  {
    // Dispose hands all of its work to RadioTuner.
    RadioTuner.Invoke(this);
  }
  private void OnPrevMonthClick(object sender, EventArgs e)
  {
    DateTime shown = default(DateTime);
    // Holder13 fills shown by ref from the current year, the current month and a constant day.
    // NormalizeTimestamp then derives the target, and LoadMonth gets that target's year and month.
    Holder13.Invoke(ref shown, YearReader.Invoke(this), SharedHolder008.Invoke(this), Constants.GetResourceId(8248));
    DateTime target = this.NormalizeTimestamp(shown);
    this.LoadMonth(WriterHolder.Invoke(ref target), DateTimeMonthConverter.Invoke(ref target));
  }
  private void OnNextMonthClick(object sender, EventArgs e)
  {
    DateTime shown = default(DateTime);
    // Same pattern as the previous-month handler, but AdvanceMonth also stores the new year and
    // month before LoadMonth reloads.
    Holder13.Invoke(ref shown, YearReader.Invoke(this), SharedHolder008.Invoke(this), Constants.GetResourceId(8252));
    DateTime target = this.AdvanceMonth(shown);
    this.LoadMonth(WriterHolder.Invoke(ref target), DateTimeMonthConverter.Invoke(ref target));
  }
  private void OnPrevWeekClick(object sender, EventArgs e)
  {
    // ClockHolder receives the YearReader value minus a constant. The reload then uses whatever
    // YearReader and SharedHolder008 return after that call.
    ClockHolder.Invoke(this, (YearReader.Invoke(this) - Constants.GetResourceId(8256)));
    this.LoadMonth(YearReader.Invoke(this), SharedHolder008.Invoke(this));
  }
  private void OnNextWeekClick(object sender, EventArgs e)
  {
    ClockHolder.Invoke(this, (YearReader.Invoke(this) + Constants.GetResourceId(8260)));
    this.LoadMonth(YearReader.Invoke(this), SharedHolder008.Invoke(this));
  }
  private void OnTodayClick(object sender, EventArgs e)
  {
    this.RefreshCalendar();
  }
  private void OnRepaintClick(object sender, EventArgs e)
  {
    this.PaintCalendarRows();
  }
  private void OnMonthSelected(object sender, EventArgs e)
  {
    // The month combo's text is parsed as a number, so a non-numeric selection fails in
    // NumberParser before any reload.
    ClockHolder.Invoke(this, NumberParser.Parse(InstanceHolder1012.Apply(this.MonthComboBox)));
    this.LoadMonth(YearReader.Invoke(this), SharedHolder008.Invoke(this));
  }
  private void OnYearSelected(object sender, EventArgs e)
  {
    // The value passed on is the ArgumentLength result for the year combo plus a constant offset.
    SelfHolder192.Invoke(this, ArgumentLength.Apply(this.YearComboBox) + Constants.GetResourceId(8264));
    this.LoadMonth(YearReader.Invoke(this), SharedHolder008.Invoke(this));
  }
  private void PaintCalendarRows()
  {
    // The level counts down from one constant to another. Each step sets the parent form's opacity
    // to the level divided by a constant double, shows the form, and pauses through SelfHolder62.
    // The form is hidden only after the loop ends.
    for (int level = Constants.GetResourceId(8272); level >= Constants.GetResourceId(8292); level -= Constants.GetResourceId(8288))
    {
      this.ParentForm.Opacity = level / Constants.GetDouble(8276);
      this.ParentForm.Show();
      SelfHolder62.Invoke(Constants.GetResourceId(8284));
    }
    this.ParentForm.Hide();
  }
  public DateTime AdvanceMonth(DateTime date)
  {
    // When the month equals the constant 8296, the year is offset and the month and day come from
    // constants. Otherwise the year is kept and the month is offset. The day always comes from a
    // constant, so the incoming day is never carried over.
    date = (DateTimeMonthConverter.Invoke(ref date) == Constants.GetResourceId(8296)) ? new DateTime((WriterHolder.Invoke(ref date) + Constants.GetResourceId(8308)), Constants.GetResourceId(8312), Constants.GetResourceId(8316)) : new DateTime(WriterHolder.Invoke(ref date), (DateTimeMonthConverter.Invoke(ref date) + Constants.GetResourceId(8300)), Constants.GetResourceId(8304));
    // The year is stored before the month. Callers then read both back through YearReader and
    // SharedHolder008.
    ClockHolder.Invoke(this, WriterHolder.Invoke(ref date));
    SelfHolder192.Invoke(this, DateTimeMonthConverter.Invoke(ref date));
    return date;
  }
}
}
