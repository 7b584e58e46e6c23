using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The state and controls of the day-notes calendar that its handlers (CalendarPanel.cs, .2,
    /// .3 and Common.Logging.cs) use: a month grid of day numbers on the parent form, the note box
    /// that a day click fills, and the named dates, daylight saving dates and moon phases of the
    /// shown year that the notes and cell colours are taken from.
    /// </summary>
    public sealed partial class CalendarPanel
    {
        public Form ParentForm;
        private DataGridView gridView;
        private RichTextBox noteBox;
        private Panel bodyPanel;
        public Label HintLabel;
        public ComboBox MonthComboBox;
        public ComboBox YearComboBox;

        public int DisplayYear { get; set; }
        public int DisplayMonth { get; set; }
        public bool ShowMoonPhases { get; set; }
        public string ActiveFilter { get; set; }

        // The named dates of the shown year (LicenseManager.GetCalendarDates) and their names.
        public DateTime[] DayDates;
        private string[] dayNames;
        public DaylightTime DaylightInfo;
        // The mean phase times near the shown year, and the phase dates of the year with the
        // phase names, in MoonPhase order.
        public DateTime NewMoonTime;
        public DateTime FirstQuarterTime;
        public DateTime FullMoonTime;
        public DateTime LastQuarterTime;
        public List<DateTime>[] PhaseDates;
        private string[] monthNames;
        public DateTime OpenedAt;

        // The place of the moon times (latitude, then longitude: degrees, minutes, seconds) under
        // the names the click handler uses, and the moon times and flags it computes into.
        private int firstDayOfWeek, weekRowCount, selectedDay;
        private int selectedMonth, cellPadding, cellSpacing;
        private DateTime lastClickAt, lastRefreshAt;
        private bool isDirty, isLoading;

        public CalendarPanel(Form parent)
        {
            ParentForm = parent;
            gridView = new DataGridView();
            noteBox = new RichTextBox();
            bodyPanel = new Panel();
            HintLabel = new Label();
            MonthComboBox = new ComboBox();
            YearComboBox = new ComboBox();
            gridView.AllowUserToAddRows = false;
            gridView.ReadOnly = true;
            gridView.RowHeadersVisible = false;
            gridView.Dock = DockStyle.Top;
            noteBox.Dock = DockStyle.Fill;
            bodyPanel.Dock = DockStyle.Fill;
            bodyPanel.Controls.Add(noteBox);
            bodyPanel.Controls.Add(HintLabel);
            HintLabel.Dock = DockStyle.Bottom;
            parent.Controls.Add(bodyPanel);
            parent.Controls.Add(gridView);
            gridView.CellFormatting += OnCellFormatting;
            gridView.CellPainting += OnCellPainting;
            gridView.KeyDown += OnKeyDown;
            gridView.CellClick += OnGridCellClick;
            gridView.CellContentClick += HandleCellContentClick;
            gridView.SelectionChanged += OnGridSelectionChanged;
            gridView.GotFocus += OnGridFocusChanged;
        }

        /// <summary>Shows the month of today and marks today as the opening day.</summary>
        public void RefreshCalendar()
        {
            OpenedAt = DateTime.Now;
            LoadMonth(OpenedAt.Year, OpenedAt.Month);
        }

        /// <summary>
        /// Reads the named dates, daylight saving dates and moon phases of the year, then fills
        /// the grid with the month's day numbers, one week a row starting on Sunday.
        /// </summary>
        public void LoadMonth(int year, int month)
        {
            DisplayYear = year;
            DisplayMonth = month;
            DayDates = LicenseManager.GetCalendarDates(year);
            dayNames = new string[DayDates.Length];
            for (int i = 0; i < DayDates.Length; i++)
            {
                dayNames[i] = DayDates[i].ToString(ResourceStrings.GetKey(4028));
            }
            DaylightInfo = TimeZone.CurrentTimeZone.GetDaylightChanges(year);
            MoonPhaseCalculator calculator = new MoonPhaseCalculator(new DateTime(year, month, 1));
            monthNames = Enum.GetNames(typeof(MoonPhaseCalculator.MoonPhase));
            PhaseDates = new List<DateTime>[monthNames.Length];
            for (int i = 0; i < monthNames.Length; i++)
            {
                PhaseDates[i] = calculator.GetPhases((MoonPhaseCalculator.MoonPhase)i);
            }
            NewMoonTime = calculator.GetPhaseDateTime(MoonPhaseCalculator.MeanPhase.NewMoon2);
            FirstQuarterTime = calculator.GetPhaseDateTime(MoonPhaseCalculator.MeanPhase.FirstQuarter2);
            FullMoonTime = calculator.GetPhaseDateTime(MoonPhaseCalculator.MeanPhase.FullMoon2);
            LastQuarterTime = calculator.GetPhaseDateTime(MoonPhaseCalculator.MeanPhase.LastQuarter2);

            DataTable days = new DataTable();
            foreach (int key in new[] { 3310, 3317, 3324, 3331, 3338, 3345, 3352 })
            {
                days.Columns.Add(ResourceStrings.GetKey(key), typeof(string));
            }
            int column = (int)new DateTime(year, month, 1).DayOfWeek;
            DataRow row = days.NewRow();
            for (int day = 1; day <= DateTime.DaysInMonth(year, month); day++)
            {
                row[column] = day.ToString(CultureInfo.CurrentCulture);
                if (++column == days.Columns.Count)
                {
                    days.Rows.Add(row);
                    row = days.NewRow();
                    column = 0;
                }
            }
            if (column > 0)
            {
                days.Rows.Add(row);
            }
            gridView.DataSource = days;
        }
    }
}
