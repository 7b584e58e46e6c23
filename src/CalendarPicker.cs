namespace App {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Data;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Linq;
    /// <summary>
    /// This builds its panel and adds it to the parent's Controls in the constructor. The clock
    /// timer is started there too, and the month is shown before the constructor returns.
    /// </summary>
    public sealed class CalendarPicker : IDisposable {
        /// <summary>
        /// These are public delegate fields rather than events, so any holder can replace or invoke
        /// them directly.
        /// </summary>
        public EventHandler DayClicked;
        public EventHandler DayPressed;
        private Panel calendarPanel;
        private Panel headerPanel;
        private Label dateLabel;
        private Label timeLabel;
        private Panel navigationPanel;
        private DataGridView dayGrid;
        private ActionButton prevMonthButton;
        private ActionButton nextMonthButton;
        private ActionButton todayButton;
        private ActionButton prevYearButton;
        private ActionButton nextYearButton;
        public ComboBox monthCombo;
        public ComboBox yearCombo;
        private DataGridViewCellStyle headerStyle;
        private DateTime selectedDate;
        private string tag;
        private int dispYear;
        private int dispMonth;
        private Control parentControl;
        private int calXLoc;
        private int calYLoc;
        private int selectedDay = Constants.GetResourceId(5720);
        private DateTime today = DateTime.Now;
        public CalendarPicker(Control parent, Int32 x, Int32 y) {
            this.ParentControl = parent;
            this.CalXLoc = x;
            this.CalYLoc = y;
            InitializeComponent();
            ResetToToday();
        }
        public static int MaxYear = Constants.GetResourceId(5724);
        public static int MinYear = Constants.GetResourceId(5728);
        public DateTime SelectedDate {
            get {
                return this.selectedDate;
            }
            set {
                this.selectedDate = value;
            }
        }
        public String Tag {
            get {
                return this.tag;
            }
            set {
                this.tag = value;
            }
        }
        private Int32 DispYear {
            get {
                return this.dispYear;
            }
            set {
                dispYear = value;
            }
        }
        private Int32 DispMonth {
            get {
                return this.dispMonth;
            }
            set {
                dispMonth = value;
            }
        }
        private Control ParentControl {
            get {
                return this.parentControl;
            }
            set {
                parentControl = value;
            }
        }
        private Int32 CalXLoc {
            get {
                return this.calXLoc;
            }
            set {
                calXLoc = value;
            }
        }
        private Int32 CalYLoc {
            get {
                return this.calYLoc;
            }
            set {
                calYLoc = value;
            }
        }
        private void InitializeComponent() {
            this.calendarPanel = new Panel();
            this.headerPanel = new Panel();
            this.dateLabel = new Label();
            this.timeLabel = new Label();
            this.navigationPanel = new Panel();
            this.dayGrid = new DataGridView();
            this.prevMonthButton = new ActionButton();
            this.nextMonthButton = new ActionButton();
            this.todayButton = new ActionButton();
            this.prevYearButton = new ActionButton();
            this.nextYearButton = new ActionButton();
            this.monthCombo = new ComboBox();
            this.yearCombo = new ComboBox();
            System.Windows.Forms.Timer clockTimer = new System.Windows.Forms.Timer();
            clockTimer.Tick += new EventHandler(this.OnClockTick);
            clockTimer.Enabled = Constants.GetResourceId(4700) != 0;
            clockTimer.Interval = Constants.GetResourceId(4704);
            clockTimer.Start();
            this.headerStyle = new DataGridViewCellStyle();
            this.calendarPanel.BackColor = ListControl.Invoke();
            this.calendarPanel.BorderStyle = (BorderStyle)Constants.GetResourceId(4708);
            this.calendarPanel.Controls.Add(this.headerPanel);
            this.calendarPanel.Controls.Add(this.navigationPanel);
            this.calendarPanel.Controls.Add(this.dayGrid);
            this.calendarPanel.Location = new Point(this.CalXLoc, this.CalYLoc);
            this.calendarPanel.Name = ResourceStrings.GetKey(7430);
            this.calendarPanel.Size = new Size(Constants.GetResourceId(4712), Constants.GetResourceId(4716));
            PanelFlagSetter.Invoke(this.calendarPanel, Constants.GetResourceId(4720) != 0);
            this.headerPanel.BackColor = Holder113.Invoke();
            this.headerPanel.BorderStyle = (BorderStyle)Constants.GetResourceId(4724);
            this.headerPanel.Controls.Add(this.dateLabel);
            this.headerPanel.Controls.Add(this.timeLabel);
            this.headerPanel.Location = new Point(Constants.GetResourceId(4728), Constants.GetResourceId(4732));
            this.headerPanel.Name = ResourceStrings.GetKey(7457);
            this.headerPanel.Size = new Size(Constants.GetResourceId(4736), Constants.GetResourceId(4740));
            FooterBar.Invoke(this.dateLabel, Constants.GetResourceId(4744) != 0);
            this.dateLabel.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetSingle(4748), (FontStyle)Constants.GetResourceId(4752), (GraphicsUnit)Constants.GetResourceId(4756), (byte)Constants.GetResourceId(4760));
            this.dateLabel.Location = new Point(Constants.GetResourceId(4764), Constants.GetResourceId(4768));
            this.dateLabel.Name = ResourceStrings.GetKey(7486);
            this.dateLabel.Size = new Size(Constants.GetResourceId(4772), Constants.GetResourceId(4776));
            this.dateLabel.Text = ResourceStrings.GetKey(7515);
            FooterBar.Invoke(this.timeLabel, Constants.GetResourceId(4780) != 0);
            this.timeLabel.BackColor = Holder113.Invoke();
            this.timeLabel.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetSingle(4784), (FontStyle)Constants.GetResourceId(4788), (GraphicsUnit)Constants.GetResourceId(4792), (byte)Constants.GetResourceId(4796));
            this.timeLabel.ForeColor = SelfHolder452.Invoke();
            this.timeLabel.Location = new Point(Constants.GetResourceId(4800), Constants.GetResourceId(4804));
            this.timeLabel.Name = ResourceStrings.GetKey(7532);
            this.timeLabel.Size = new Size(Constants.GetResourceId(4808), Constants.GetResourceId(4812));
            this.timeLabel.Text = DateTime.Now.ToString(ResourceStrings.GetKey(7563));
            this.navigationPanel.BackColor = Holder113.Invoke();
            this.navigationPanel.BorderStyle = (BorderStyle)Constants.GetResourceId(4816);
            this.navigationPanel.Controls.Add(this.todayButton);
            this.navigationPanel.Controls.Add(this.nextYearButton);
            this.navigationPanel.Controls.Add(this.yearCombo);
            this.navigationPanel.Controls.Add(this.prevYearButton);
            this.navigationPanel.Controls.Add(this.monthCombo);
            this.navigationPanel.Controls.Add(this.nextMonthButton);
            this.navigationPanel.Controls.Add(this.prevMonthButton);
            this.navigationPanel.Location = new Point(Constants.GetResourceId(4820), Constants.GetResourceId(4824));
            this.navigationPanel.Name = ResourceStrings.GetKey(7574);
            this.navigationPanel.Size = new Size(Constants.GetResourceId(4828), Constants.GetResourceId(4832));
            this.dayGrid.ColumnHeadersHeightSizeMode = (DataGridViewColumnHeadersHeightSizeMode)Constants.GetResourceId(4836);
            this.headerStyle.Alignment = (DataGridViewContentAlignment)Constants.GetResourceId(4840);
            this.headerStyle.BackColor = ByteRegistry.Invoke();
            this.headerStyle.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetSingle(4844), (FontStyle)Constants.GetResourceId(4848), (GraphicsUnit)Constants.GetResourceId(4852), (byte)Constants.GetResourceId(4856));
            this.headerStyle.ForeColor = Captions.Invoke();
            this.headerStyle.SelectionBackColor = SelectionBackColorSource.Invoke();
            this.headerStyle.SelectionForeColor = SelectionForeColorSource.Invoke();
            this.headerStyle.WrapMode = (DataGridViewTriState)Constants.GetResourceId(4860);
            ComponentHolder116.Invoke(this.dayGrid, this.headerStyle);
            this.dayGrid.Location = new Point(Constants.GetResourceId(4864), Constants.GetResourceId(4868));
            this.dayGrid.Name = ResourceStrings.GetKey(7603);
            this.dayGrid.Size = new Size(Constants.GetResourceId(4872), Constants.GetResourceId(4876));
            GridFlagSetterA.Invoke(this.dayGrid, Constants.GetResourceId(4880) != 0);
            SharedInstanceHolder044.Invoke(this.dayGrid, Constants.GetResourceId(4884) != 0);
            GridFlagSetterC.Invoke(this.dayGrid, Constants.GetResourceId(4888) != 0);
            GridFlagSetterD.Invoke(this.dayGrid, Constants.GetResourceId(4892) != 0);
            SelfHolder942.Invoke(this.dayGrid, Constants.GetResourceId(4896) != 0);
            this.dayGrid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(4900);
            GridFlagSetterF.Invoke(this.dayGrid, Constants.GetResourceId(4904) != 0);
            this.dayGrid.ColumnHeadersHeightSizeMode = (DataGridViewColumnHeadersHeightSizeMode)Constants.GetResourceId(4908);
            GridFlagSetterG.Invoke(this.dayGrid, Constants.GetResourceId(4912) != 0);
            this.dayGrid.RowHeadersWidthSizeMode = (DataGridViewRowHeadersWidthSizeMode)Constants.GetResourceId(4916);
            FrameHolder.Invoke(this.dayGrid, Constants.GetResourceId(4920) != 0);
            GridFlagSetterB.Invoke(this.dayGrid, Constants.GetResourceId(4924) != 0);
            this.dayGrid.CellPainting += new DataGridViewCellPaintingEventHandler(this.OnGridCellPainting);
            this.dayGrid.KeyDown += new KeyEventHandler(this.OnGridKeyDown);
            CellEventBinder.Invoke(this.dayGrid, new DataGridViewCellEventHandler(this.OnGridCellClick));
            this.dayGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.OnGridCellFormatting);
            Holder92.Invoke(this.dayGrid, new EventHandler(this.OnGridLostFocus));
            ValidatorHolder.Invoke(this.dayGrid, new DataGridViewCellEventHandler(this.OnGridCellDoubleClick));
            SelfHolder120.Invoke(this.dayGrid, new DataGridViewCellEventHandler(this.OnGridCellPressed));
            SharedHolder050.Invoke(this.dayGrid).WrapMode = (DataGridViewTriState)Constants.GetResourceId(4928);
            InstanceHolder65.Invoke(this.dayGrid).SelectionBackColor = ComponentHolder092.Invoke();
            InstanceHolder65.Invoke(this.dayGrid).SelectionForeColor = BackColorSource.Invoke();
            InstanceHolder116.Invoke(this.dayGrid).SelectionBackColor = Color.Empty;
            InstanceHolder141.Invoke(this.dayGrid).BackColor = SectorTile.Invoke();
            SharedHolder050.Invoke(this.dayGrid).BackColor = InstanceHolder1242.Invoke();
            InstanceHolder1252.Invoke(this.dayGrid, Constants.GetResourceId(4932) != 0);
            this.dayGrid.SelectionMode = (DataGridViewSelectionMode)Constants.GetResourceId(4936);
            GridFlagSetterD.Invoke(this.dayGrid, Constants.GetResourceId(4940) != 0);
            SelfHolder162.Invoke(ColumnAccessor.Invoke(this.dayGrid), Constants.GetResourceId(4944));
            this.dayGrid.ScrollBars = (ScrollBars)Constants.GetResourceId(4948);
            SelfHolder232.Invoke(this.dayGrid, Constants.GetResourceId(4952) != 0);
            GridFlagSetterJ.Invoke(this.dayGrid, Constants.GetResourceId(4956) != 0);
            this.prevMonthButton.BackColor = ReadyMessages.Invoke();
            this.prevMonthButton.FlatStyle = (FlatStyle)Constants.GetResourceId(4960);
            this.prevMonthButton.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetSingle(4964), (FontStyle)Constants.GetResourceId(4968), (GraphicsUnit)Constants.GetResourceId(4972), (byte)Constants.GetResourceId(4976));
            this.prevMonthButton.IsRounded = Constants.GetResourceId(4980) != 0;
            this.prevMonthButton.ForeColor = InstanceHolder70.Invoke();
            this.prevMonthButton.Location = new Point(Constants.GetResourceId(4984), Constants.GetResourceId(4988));
            this.prevMonthButton.Name = ResourceStrings.GetKey(7634);
            this.prevMonthButton.BorderRadius = Constants.GetResourceId(4992);
            this.prevMonthButton.Size = new Size(Constants.GetResourceId(4996), Constants.GetResourceId(5000));
            this.prevMonthButton.Text = ResourceStrings.GetKey(7671);
            FormatRule.Invoke(this.prevMonthButton, Constants.GetResourceId(5004) != 0);
            this.prevMonthButton.Click += new EventHandler(this.OnPreviousMonthClick);
            this.nextMonthButton.BackColor = DecoderQueue.Invoke();
            this.nextMonthButton.FlatStyle = (FlatStyle)Constants.GetResourceId(5008);
            this.nextMonthButton.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetSingle(5012), (FontStyle)Constants.GetResourceId(5016), (GraphicsUnit)Constants.GetResourceId(5020), (byte)Constants.GetResourceId(5024));
            this.nextMonthButton.IsRounded = Constants.GetResourceId(5028) != 0;
            this.nextMonthButton.ForeColor = InstanceHolder70.Invoke();
            this.nextMonthButton.Location = new Point(Constants.GetResourceId(5032), Constants.GetResourceId(5036));
            this.nextMonthButton.Name = ResourceStrings.GetKey(7674);
            this.nextMonthButton.BorderRadius = Constants.GetResourceId(5040);
            this.nextMonthButton.Size = new Size(Constants.GetResourceId(5044), Constants.GetResourceId(5048));
            this.nextMonthButton.Text = ResourceStrings.GetKey(7711);
            FormatRule.Invoke(this.nextMonthButton, Constants.GetResourceId(5052) != 0);
            this.nextMonthButton.Click += new EventHandler(this.OnNextMonthClick);
            this.todayButton.BackColor = ExplorerSlot106.Invoke();
            this.todayButton.FlatStyle = (FlatStyle)Constants.GetResourceId(5056);
            this.todayButton.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetSingle(5060), (FontStyle)Constants.GetResourceId(5064), (GraphicsUnit)Constants.GetResourceId(5068), (byte)Constants.GetResourceId(5072));
            this.todayButton.IsRounded = Constants.GetResourceId(5076) != 0;
            this.todayButton.ForeColor = InstanceHolder70.Invoke();
            this.todayButton.Location = new Point(Constants.GetResourceId(5080), Constants.GetResourceId(5084));
            this.todayButton.Name = ResourceStrings.GetKey(7714);
            this.todayButton.BorderRadius = Constants.GetResourceId(5088);
            this.todayButton.Size = new Size(Constants.GetResourceId(5092), Constants.GetResourceId(5096));
            this.todayButton.Text = ResourceStrings.GetKey(7743);
            FormatRule.Invoke(this.todayButton, Constants.GetResourceId(5100) != 0);
            this.todayButton.Click += new EventHandler(this.OnTodayClick);
            this.prevYearButton.BackColor = ReadyMessages.Invoke();
            this.prevYearButton.FlatStyle = (FlatStyle)Constants.GetResourceId(5104);
            this.prevYearButton.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetSingle(5108), (FontStyle)Constants.GetResourceId(5112), (GraphicsUnit)Constants.GetResourceId(5116), (byte)Constants.GetResourceId(5120));
            this.prevYearButton.IsRounded = Constants.GetResourceId(5124) != 0;
            this.prevYearButton.ForeColor = InstanceHolder70.Invoke();
            this.prevYearButton.Location = new Point(Constants.GetResourceId(5128), Constants.GetResourceId(5132));
            this.prevYearButton.Name = ResourceStrings.GetKey(7750);
            this.prevYearButton.BorderRadius = Constants.GetResourceId(5136);
            this.prevYearButton.Size = new Size(Constants.GetResourceId(5140), Constants.GetResourceId(5144));
            this.prevYearButton.Text = ResourceStrings.GetKey(7671);
            FormatRule.Invoke(this.prevYearButton, Constants.GetResourceId(5148) != 0);
            this.prevYearButton.Click += new EventHandler(this.OnPreviousYearClick);
            this.nextYearButton.BackColor = DecoderQueue.Invoke();
            this.nextYearButton.FlatStyle = (FlatStyle)Constants.GetResourceId(5152);
            this.nextYearButton.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetSingle(5156), (FontStyle)Constants.GetResourceId(5160), (GraphicsUnit)Constants.GetResourceId(5164), (byte)Constants.GetResourceId(5168));
            this.nextYearButton.IsRounded = Constants.GetResourceId(5172) != 0;
            this.nextYearButton.ForeColor = InstanceHolder70.Invoke();
            this.nextYearButton.Location = new Point(Constants.GetResourceId(5176), Constants.GetResourceId(5180));
            this.nextYearButton.Name = ResourceStrings.GetKey(7785);
            this.nextYearButton.BorderRadius = Constants.GetResourceId(5184);
            this.nextYearButton.Size = new Size(Constants.GetResourceId(5188), Constants.GetResourceId(5192));
            this.nextYearButton.Text = ResourceStrings.GetKey(7711);
            FormatRule.Invoke(this.nextYearButton, Constants.GetResourceId(5196) != 0);
            this.nextYearButton.Click += new EventHandler(this.OnNextYearClick);
            this.monthCombo.BackColor = ByteRegistry.Invoke();
            this.monthCombo.DropDownStyle = (ComboBoxStyle)Constants.GetResourceId(5200);
            this.monthCombo.FlatStyle = (FlatStyle)Constants.GetResourceId(5204);
            this.monthCombo.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetSingle(5208), (FontStyle)Constants.GetResourceId(5212), (GraphicsUnit)Constants.GetResourceId(5216), (byte)Constants.GetResourceId(5220));
            this.monthCombo.BackColor = Holder022.Invoke();
            RowCache.Invoke(this.monthCombo, Constants.GetResourceId(5224) != 0);
            ComboFlagSetter.Invoke(this.monthCombo, Constants.GetResourceId(5228) != 0);
            this.monthCombo.Location = new Point(Constants.GetResourceId(5232), Constants.GetResourceId(5236));
            InstanceHolder41.Invoke(this.monthCombo, Constants.GetResourceId(5240));
            this.monthCombo.Name = ResourceStrings.GetKey(7820);
            this.monthCombo.Size = new Size(Constants.GetResourceId(5244), Constants.GetResourceId(5248));
            SharedInstanceHolder010.Invoke(this.monthCombo, new EventHandler(this.OnMonthChanged));
            this.yearCombo.BackColor = ByteRegistry.Invoke();
            this.yearCombo.DropDownStyle = (ComboBoxStyle)Constants.GetResourceId(5252);
            this.yearCombo.FlatStyle = (FlatStyle)Constants.GetResourceId(5256);
            this.yearCombo.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetSingle(5260), (FontStyle)Constants.GetResourceId(5264), (GraphicsUnit)Constants.GetResourceId(5268), (byte)Constants.GetResourceId(5272));
            this.yearCombo.BackColor = Holder022.Invoke();
            RowCache.Invoke(this.yearCombo, Constants.GetResourceId(5276) != 0);
            ComboFlagSetter.Invoke(this.yearCombo, Constants.GetResourceId(5280) != 0);
            this.yearCombo.Location = new Point(Constants.GetResourceId(5284), Constants.GetResourceId(5288));
            InstanceHolder41.Invoke(this.yearCombo, Constants.GetResourceId(5292));
            this.yearCombo.Name = ResourceStrings.GetKey(7853);
            this.yearCombo.Size = new Size(Constants.GetResourceId(5296), Constants.GetResourceId(5300));
            SharedInstanceHolder010.Invoke(this.yearCombo, new EventHandler(this.OnYearChanged));
            for (Int32 year = MinYear; year <= MaxYear; year += Constants.GetResourceId(5304)) {
                this.yearCombo.Items.Add(year);
            }
            this.yearCombo.SelectedIndex = this.yearCombo.Items.IndexOf(DateTime.Now.Year);
            string[] monthNames = new string[Constants.GetResourceId(5308)];
            monthNames[Constants.GetResourceId(5312)] = ResourceStrings.GetKey(7884);
            monthNames[Constants.GetResourceId(5316)] = ResourceStrings.GetKey(7891);
            monthNames[Constants.GetResourceId(5320)] = ResourceStrings.GetKey(7898);
            monthNames[Constants.GetResourceId(5324)] = ResourceStrings.GetKey(7905);
            monthNames[Constants.GetResourceId(5328)] = ResourceStrings.GetKey(7912);
            monthNames[Constants.GetResourceId(5332)] = ResourceStrings.GetKey(7919);
            monthNames[Constants.GetResourceId(5336)] = ResourceStrings.GetKey(7926);
            monthNames[Constants.GetResourceId(5340)] = ResourceStrings.GetKey(7933);
            monthNames[Constants.GetResourceId(5344)] = ResourceStrings.GetKey(7940);
            monthNames[Constants.GetResourceId(5348)] = ResourceStrings.GetKey(7947);
            monthNames[Constants.GetResourceId(5352)] = ResourceStrings.GetKey(7954);
            monthNames[Constants.GetResourceId(5356)] = ResourceStrings.GetKey(7961);
            this.monthCombo.Items.AddRange(monthNames.ToArray());
            this.monthCombo.SelectedIndex = DateTime.Now.Month - Constants.GetResourceId(5360);
            this.ParentControl.Controls.Add(this.calendarPanel);
        }
        /// <summary>
        /// This uses the time captured when the object was built, not the current clock. While an
        /// instance lives, "today" stays on the day it was created.
        /// </summary>
        public void ResetToToday() {
            this.DispYear = this.today.Year;
            this.DispMonth = this.today.Month;
            // ShowMonth runs after DispYear and DispMonth are set, because it builds the grid from
            // those properties.
            this.ShowMonth(this.DispYear, this.DispMonth);
            this.SelectedDate = this.today;
            this.selectedDay = this.today.Day;
        }
        public void SetCalendarVisible(Boolean visible) {
            this.calendarPanel.Visible = visible;
        }
        public void SetCalendarEnabled(Boolean enabled) {
            this.calendarPanel.Enabled = enabled;
        }
        void ShowMonth(Int32 year, Int32 month) {
            Calendar calendar = new GregorianCalendar();
            // This reads DispYear and DispMonth, not the year and month arguments, so every caller
            // sets those two properties before calling. PreviousMonth and NextMonth do this as a
            // side effect.
            DateTime firstDay = new DateTime(this.DispYear, this.DispMonth, Constants.GetResourceId(5364));
            // DayOfWeek counts Sunday as 0, so column 0 is Sunday. A month that starts on a
            // Wednesday puts day 1 in column 3, and columns 0 to 2 of the first row stay empty.
            int firstColumn = (int)calendar.GetDayOfWeek(firstDay);
            int daysInMonth = DateTime.DaysInMonth(year, month);
            this.dayGrid.DataSource = ComponentHolder051.Payload;
            string[] dayNames = new string[Constants.GetResourceId(5368)];
            dayNames[Constants.GetResourceId(5372)] = ResourceStrings.GetKey(3310);
            dayNames[Constants.GetResourceId(5376)] = ResourceStrings.GetKey(3317);
            dayNames[Constants.GetResourceId(5380)] = ResourceStrings.GetKey(3324);
            dayNames[Constants.GetResourceId(5384)] = ResourceStrings.GetKey(3331);
            dayNames[Constants.GetResourceId(5388)] = ResourceStrings.GetKey(3338);
            dayNames[Constants.GetResourceId(5392)] = ResourceStrings.GetKey(3345);
            dayNames[Constants.GetResourceId(5396)] = ResourceStrings.GetKey(3352);
            int dayNumber = Constants.GetResourceId(5400);
            int columnWidth = Constants.GetResourceId(5404);
            int padding = Constants.GetResourceId(5408);
            DataTable table = new DataTable(ResourceStrings.GetKey(7968));
            for (int dayIndex = Constants.GetResourceId(5412); dayIndex < Constants.GetResourceId(5420); dayIndex += Constants.GetResourceId(5416)) {
                table.Columns.Add(dayNames[dayIndex], Type.GetType(ResourceStrings.GetKey(6594)));
            }
            for (int week = Constants.GetResourceId(5424); week < Constants.GetResourceId(5448); week += Constants.GetResourceId(5444)) {
                DataRow row = table.NewRow();
                for (int column = firstColumn; column < Constants.GetResourceId(5436); column += Constants.GetResourceId(5432)) {
                    // Once the last day is written, the remaining cells stay DBNull. The click,
                    // double-click and formatting handlers all skip those cells.
                    if (dayNumber > daysInMonth) {
                        break;
                    }
                    // Day numbers are stored as padded strings. Every comparison against a cell
                    // trims the text first.
                    string format = string.Format(ResourceStrings.GetKey(3591), padding, ResourceStrings.GetKey(96));
                    int day = dayNumber;
                    dayNumber = day + Constants.GetResourceId(5428);
                    row[column] = string.Format(format, day);
                }
                table.Rows.Add(row);
                // Only the first week starts partway through a row. Every later row starts again
                // from the reset column.
                firstColumn = Constants.GetResourceId(5440);
            }
            SharedHolder050.Invoke(this.dayGrid).Font = new Font(ResourceStrings.GetKey(5227), Constants.GetSingle(5452), (FontStyle)Constants.GetResourceId(5456), (GraphicsUnit)Constants.GetResourceId(5460), (byte)Constants.GetResourceId(5464));
            this.dayGrid.DataSource = table;
            DataGridViewCellStyle greenMetallic = new DataGridViewCellStyle();
            DataGridViewCellStyle blueMetallic = new DataGridViewCellStyle();
            blueMetallic.ForeColor = SingletonHolder15.Invoke();
            for (int i = Constants.GetResourceId(5468); i < Constants.GetResourceId(5488); i += Constants.GetResourceId(5484)) {
                SignalFilter.Invoke(this.dayGrid.Columns[i], columnWidth);
                this.dayGrid.Columns[i].SortMode = (DataGridViewColumnSortMode)Constants.GetResourceId(5472);
                InstanceHolder015.Invoke(this.dayGrid.Columns[i]).Style.Alignment = (DataGridViewContentAlignment)Constants.GetResourceId(5476);
                // Column 0, Sunday, and the one other listed column get the blueMetallic fore
                // colour. The other columns get an unstyled cell style.
                InstanceHolder015.Invoke(this.dayGrid.Columns[i]).Style = i == 0 || i == Constants.GetResourceId(5480) ? blueMetallic : greenMetallic;
            }
            this.dateLabel.Text = string.Format(firstDay.ToString(ResourceStrings.GetKey(7985)), new object[Constants.GetResourceId(5492)]);
            // IndexOf returns -1 when the year is not in the list. In that case the current
            // selection is kept rather than cleared.
            this.yearCombo.SelectedIndex = this.yearCombo.Items.IndexOf(this.DispYear) > Constants.GetResourceId(5496) ? this.yearCombo.Items.IndexOf(this.DispYear) : this.yearCombo.SelectedIndex;
            this.monthCombo.SelectedIndex = month - Constants.GetResourceId(5500);
        }
        void OnClockTick(object sender, EventArgs e) {
            this.timeLabel.Text = DateTime.Now.ToString(ResourceStrings.GetKey(7563));
        }
        void OnPreviousMonthClick(object sender, EventArgs e) {
            this.selectedDay = Constants.GetResourceId(5504);
            // PreviousMonth also moves DispYear and DispMonth, so ShowMonth below sees the new
            // month.
            DateTime date = PreviousMonth(new DateTime(this.DispYear, this.DispMonth, this.selectedDay));
            this.SelectedDate = new DateTime(date.Year, date.Month, this.selectedDay);
            this.ShowMonth(date.Year, date.Month);
        }
        void OnNextMonthClick(object sender, EventArgs e) {
            this.selectedDay = Constants.GetResourceId(5508);
            // NextMonth also moves DispYear and DispMonth before ShowMonth runs.
            DateTime date = NextMonth(new DateTime(this.DispYear, this.DispMonth, this.selectedDay));
            this.SelectedDate = new DateTime(date.Year, date.Month, this.selectedDay);
            this.ShowMonth(date.Year, date.Month);
        }
        void OnTodayClick(object sender, EventArgs e) {
            this.ResetToToday();
        }
        void OnPreviousYearClick(object sender, EventArgs e) {
            this.selectedDay = Constants.GetResourceId(5512);
            // If the year moves outside the combo range, ShowMonth leaves the year combo on its
            // old entry.
            this.DispYear = this.DispYear - Constants.GetResourceId(5516);
            this.SelectedDate = new DateTime(this.DispYear, this.DispMonth, this.selectedDay);
            this.ShowMonth(this.DispYear, this.DispMonth);
        }
        void OnNextYearClick(object sender, EventArgs e) {
            this.selectedDay = Constants.GetResourceId(5520);
            this.DispYear = this.DispYear + Constants.GetResourceId(5524);
            this.SelectedDate = new DateTime(this.DispYear, this.DispMonth, this.selectedDay);
            this.ShowMonth(this.DispYear, this.DispMonth);
        }
        void OnMonthChanged(object sender, EventArgs e) {
            this.selectedDay = Constants.GetResourceId(5528);
            this.DispMonth = this.monthCombo.SelectedIndex + Constants.GetResourceId(5532);
            // new DateTime throws ArgumentOutOfRangeException if selectedDay does not exist in the
            // chosen month, or if the year is out of range.
            this.SelectedDate = new DateTime(this.DispYear, this.DispMonth, this.selectedDay);
            this.ShowMonth(this.DispYear, this.DispMonth);
        }
        void OnYearChanged(object sender, EventArgs e) {
            this.selectedDay = Constants.GetResourceId(5536);
            // SelectedItem holds the boxed int added when the list was filled, so converting it
            // gives the year directly.
            this.DispYear = Convert.ToInt32(this.yearCombo.SelectedItem);
            this.SelectedDate = new DateTime(this.DispYear, this.DispMonth, this.selectedDay);
            this.ShowMonth(this.DispYear, this.DispMonth);
        }
        void OnGridCellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            e.Paint(e.CellBounds, (DataGridViewPaintParts)Constants.GetResourceId(5540));
            e.Handled = Constants.GetResourceId(5544) != 0;
            // The selected cell is recognised only by this back colour, which OnGridCellClick and
            // OnGridCellFormatting set. A border is then drawn inside it. If that colour changes
            // in one place but not the others, the border stops appearing.
            if (e.CellStyle.BackColor == ComponentHolder092.Invoke()) {
                e.Paint(e.CellBounds, (DataGridViewPaintParts)Constants.GetResourceId(5548));
                using (Pen thickPen = new Pen(BackColorSource.Invoke(), Constants.GetSingle(5552))) {
                    Rectangle endRect = e.CellBounds;
                    // The rectangle is shrunk so that DrawRectangle's right and bottom edges stay
                    // within the cell bounds.
                    endRect.Width = endRect.Width - Constants.GetResourceId(5556);
                    endRect.Height = endRect.Height - Constants.GetResourceId(5560);
                    e.Graphics.DrawRectangle(thickPen, endRect);
                }
                e.Handled = Constants.GetResourceId(5564) != 0;
            }
        }
        void OnGridKeyDown(object sender, KeyEventArgs e) {
            if ((int)e.KeyCode == Constants.GetResourceId(5568) ||
               (int)e.KeyCode == Constants.GetResourceId(5572) ||
               (int)e.KeyCode == Constants.GetResourceId(5576) ||
               (int)e.KeyCode == Constants.GetResourceId(5580) ||
               (int)e.KeyCode == Constants.GetResourceId(5584) ||
               (int)e.KeyCode == Constants.GetResourceId(5588) ||
               (int)e.KeyCode == Constants.GetResourceId(5592) ||
               (int)e.KeyCode == Constants.GetResourceId(5596) ||
               (int)e.KeyCode == Constants.GetResourceId(5600)) {
                // For the listed keys, the event is flagged through SingletonHolder48 before it
                // reaches the grid's default handling.
                SingletonHolder48.Invoke(e, Constants.GetResourceId(5604) != 0);
            }
        }
        /// <summary>
        /// Header clicks and empty cells (null, DBNull or blank after trimming) are ignored. Only
        /// real day cells change the selection.
        /// </summary>
        void OnGridCellClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex != Constants.GetResourceId(5608)) {
                if (this.dayGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null) {
                    if (this.dayGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != (object)System.DBNull.Value) {
                        string tag = this.dayGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim();
                        if (tag != "") {
                            this.selectedDay = Convert.ToInt32(tag);
                            this.SelectedDate = new DateTime(this.DispYear, this.DispMonth, this.selectedDay);
                            // All cell back colours are cleared before the clicked one is marked,
                            // so at most one cell shows the selection colour.
                            for (Int32 rowIndex = Constants.GetResourceId(5612); rowIndex < Constants.GetResourceId(5632); rowIndex += Constants.GetResourceId(5628)) {
                                for (Int32 columnIndex = Constants.GetResourceId(5616); columnIndex < Constants.GetResourceId(5624); columnIndex += Constants.GetResourceId(5620)) {
                                    this.dayGrid.Rows[rowIndex]
                                    .Cells[columnIndex].Style.BackColor = Color.Empty;
                                }
                            }
                            this.dayGrid.Rows[e.RowIndex]
                            .Cells[e.ColumnIndex].Style.BackColor = ComponentHolder092.Invoke();
                        }
                    }
                }
            }
        }
        void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (e.Value != null && e.Value != DBNull.Value) {
                DataGridViewCell dataGridViewCell = this.dayGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                string substr = e.Value.ToString().Trim();
                // Today is highlighted only when the month on show is the current one. The
                // comparison uses the trimmed cell text against the day number.
                if (this.DispYear == this.today.Year &&
                 this.DispMonth == this.today.Month &&
                 substr == this.today.Day.ToString()) {
                    e.CellStyle.BackColor = InstanceHolder017.Invoke();
                    e.CellStyle.ForeColor = ReadyMessages.Invoke();
                    e.CellStyle.Font = new Font(ResourceStrings.GetKey(8002), Constants.GetSingle(5636), (FontStyle)Constants.GetResourceId(5640));
                }
                // This check runs after the today check, so on the selected day the selection back
                // colour replaces today's back colour.
                if (dataGridViewCell.Value.ToString().Trim() == this.selectedDay.ToString()) {
                    e.CellStyle.BackColor = ComponentHolder092.Invoke();
                }
            }
        }
        void OnGridCellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // DayClicked is raised for every double-click, including empty and header cells,
            // before any row or column check.
            if (this.DayClicked != null)
                this.DayClicked(this.dayGrid, EventArgs.Empty);
            if (e.ColumnIndex > Constants.GetResourceId(5644)) {
                if (e.RowIndex > Constants.GetResourceId(5648)) {
                    string datestring = "";
                    datestring = this.dayGrid[e.ColumnIndex, e.RowIndex].Value.ToString().Trim();
                    if (datestring != "") {
                        this.dayGrid[e.ColumnIndex, e.RowIndex].Style.BackColor = ChannelHolder.Invoke();
                    }
                }
            }
        }
        void OnGridCellPressed(object sender, DataGridViewCellEventArgs e) {
            // DayPressed is likewise raised before the cell position is checked.
            if (this.DayPressed != null)
                this.DayPressed(this.dayGrid, EventArgs.Empty);
            if (e.ColumnIndex > Constants.GetResourceId(5652)) {
                if (e.RowIndex > Constants.GetResourceId(5656)) {
                    // System.Timers.Timer raises Elapsed on a pool thread. The grid is therefore
                    // updated through Invoke, and the timer disposes itself after it first fires.
                    // The handler keeps e, so the cell cleared is the one that was pressed.
                    System.Timers.Timer ourTimer = new System.Timers.Timer(Constants.GetDouble(5660));
                    ourTimer.Enabled = Constants.GetResourceId(5668) != 0;
                    ourTimer.Elapsed += delegate (object timerSender, System.Timers.ElapsedEventArgs timerArgs) {
                        this.dayGrid.Invoke(new Action(delegate () {
                            this.dayGrid[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
                        }));
                        ourTimer.Dispose();
                    };
                }
            }
        }
        /// <summary>
        /// Leaving the grid clears the grid's own selection. Days marked through Style.BackColor
        /// keep their colour.
        /// </summary>
        void OnGridLostFocus(object sender, EventArgs e) {
            this.dayGrid.ClearSelection();
        }
        DateTime PreviousMonth(DateTime date) {
            DateTime result;
            // Only the first branch goes back one month within the same year. The other branch
            // handles the year change, going to the previous year.
            if (date.Month != Constants.GetResourceId(5672)) {
                result = new DateTime(date.Year, date.Month - Constants.GetResourceId(5676), Constants.GetResourceId(5680));
            } else {
                date = new DateTime(date.Year - Constants.GetResourceId(5684), Constants.GetResourceId(5688), Constants.GetResourceId(5692));
                result = date;
            }
            date = result;
            this.DispYear = date.Year;
            this.DispMonth = date.Month;
            return date;
        }
        DateTime NextMonth(DateTime date) {
            // The year rolls forward only when the month matches the checked constant. Otherwise
            // the month is simply increased within the same year.
            date = date.Month == Constants.GetResourceId(5696) ? new DateTime(date.Year + Constants.GetResourceId(5708), Constants.GetResourceId(5712), Constants.GetResourceId(5716)) : new DateTime(date.Year, date.Month + Constants.GetResourceId(5700), Constants.GetResourceId(5704));
            this.DispYear = date.Year;
            this.DispMonth = date.Month;
            return date;
        }
        public void Dispose() {
            GC.SuppressFinalize(this);
        }
    }
}
