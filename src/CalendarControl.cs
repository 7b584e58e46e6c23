/*
 * Shows a month calendar as a DataGridView of day numbers, with navigation buttons, month and year
 * combo boxes, and a clock label, all on a panel added to the caller's parent control. Every
 * navigation handler sets selectedDay, SelectedDate and the displayed year and month, then calls
 * BuildTable. BuildTable rebuilds the grid's DataTable and resyncs both combo boxes. The grid
 * events track the entered day, colour today and the selected day, and raise CellClicked and
 * CellDoubleClicked. InitializeComponent must run before ResetToToday, because BuildTable writes
 * to the grid, label and combo boxes it creates.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace App
{
	/// <summary>
	/// DispYear, DispMonth, selectedDay and SelectedDate are shared by every handler. They are
	/// updated together before each BuildTable call.
	/// </summary>
	public sealed class CalendarControl : IDisposable
	{
		#region Private Data ##########################################################################

		/// <summary>
		/// Raised by the grid's click before the clicked cell is tinted, with the grid as sender.
		/// </summary>
		public EventHandler CellClicked;
		/// <summary>
		/// Raised by a double-click before the timer that clears the cell's colour is started.
		/// </summary>
		public EventHandler CellDoubleClicked;

		/// <summary>
		/// Day number compared with each cell's trimmed text during formatting, to mark the
		/// selected cell.
		/// </summary>
		private int selectedDay;
		/// <summary>
		/// Captured once at construction, so ResetToToday and the today highlight keep using that
		/// date for the control's lifetime.
		/// </summary>
		private DateTime today;

		private Panel calendarPanel;
		private Panel titlePanel;
		private Label monthYearLabel;
		private Label timeLabel;
		private Panel gridPanel;
		private DataGridView calendarGrid; //Holds the calendar
		private ActionButton previousMonthButton;
		private ActionButton nextMonthButton;
		private ActionButton todayButton;
		private ActionButton previousYearButton;
		private ActionButton nextYearButton;
		public ComboBox monthComboBox;
		public ComboBox yearComboBox;
		private DataGridViewCellStyle headerCellStyle;
		private DateTime selectedDate; //Current selection
		private string tag;
		private bool isUtc;

		private int dispYear; //Displayed year
		private int dispMonth;
		private Control parentControl; //Parent control to place calendar panel on
		private int calXLoc; //Calendar XY placement
		private int calYLoc;
		private bool showTZ; //Whether to show the timezone

		/// <summary>
		/// Static bounds for the year combo box, shared by every instance. Years outside this range
		/// cannot be picked from the list.
		/// </summary>
		public static int maxYear = Constants.GetResourceId(6792);
		public static int minYear = Constants.GetResourceId(6796);

		#endregion
		#region Properties ############################################################################

		public DateTime SelectedDate
		{
			get { return selectedDate; } //Current selection
			set { selectedDate = value; }
		}
		public string Tag
		{
			get { return tag; }
			set { tag = value; }
		}
		public bool IsUTC
		{
			get { return isUtc; }
			set { isUtc = value; }
		}

		private int DispYear
		{
			get { return dispYear; }
			set { dispYear = value; }
		}
		private int DispMonth
		{
			get { return dispMonth; }
			set { dispMonth = value; }
		}
		private Control ParentControl
		{
			get { return parentControl; }
			set { parentControl = value; }
		}
		private int CalXLoc
		{
			get { return calXLoc; }
			set { calXLoc = value; }
		}
		private int CalYLoc
		{
			get { return calYLoc; }
			set { calYLoc = value; }
		}
		private bool ShowTZ
		{
			get { return showTZ; }
			set { showTZ = value; }
		}

		#endregion
		#region Constructors ##########################################################################

		/// <summary>
		/// today is captured before InitializeComponent, and ResetToToday runs last because it
		/// builds the first table on the grid just created.
		/// </summary>
		public CalendarControl(Control parent, int x, int y, bool showTimeZone)
		{
			selectedDay = Constants.GetResourceId(6784);
			today = DateTime.Now;
			this.ParentControl = parent;
			this.CalXLoc = x;
			this.CalYLoc = y;
			this.ShowTZ = showTimeZone;
			this.IsUTC = Constants.GetResourceId(6788) != 0;

			InitializeComponent();
			ResetToToday();
		}

		#endregion
		#region Layout ################################################################################

		/// <summary>
		/// Creates and styles all child controls, and starts a Forms timer that updates the clock
		/// label on the UI thread. It fills the year list from minYear to maxYear and the month
		/// list from twelve resource names. Each combo's SelectedIndexChanged handler is attached
		/// only after its initial index is set, so that first selection does not trigger a rebuild.
		/// The calendar panel is added to the parent control last.
		/// </summary>
		private void InitializeComponent()
		{
			calendarPanel = new Panel();
			titlePanel = new Panel();
			monthYearLabel = new Label();
			timeLabel = new Label();
			gridPanel = new Panel();
			calendarGrid = new DataGridView();
			previousMonthButton = new ActionButton();
			nextMonthButton = new ActionButton();
			todayButton = new ActionButton();
			previousYearButton = new ActionButton();
			nextYearButton = new ActionButton();
			monthComboBox = new ComboBox();
			yearComboBox = new ComboBox();

			System.Windows.Forms.Timer clockTimer = new System.Windows.Forms.Timer();
			clockTimer.Tick += new EventHandler(OnClockTick);
			clockTimer.Enabled = Constants.GetResourceId(5732) != 0;
			clockTimer.Interval = Constants.GetResourceId(5736);
			clockTimer.Start();

			headerCellStyle = new DataGridViewCellStyle();
			// 
			// calendarPanel
			// 
			calendarPanel.BackColor = Color.Transparent;
			calendarPanel.BorderStyle = (BorderStyle)Constants.GetResourceId(5740);
			calendarPanel.Controls.Add(titlePanel);
			calendarPanel.Controls.Add(gridPanel);
			calendarPanel.Controls.Add(calendarGrid);
			calendarPanel.Location = new Point(CalXLoc, CalYLoc);
			calendarPanel.Name = ResourceStrings.GetKey(7430);
			calendarPanel.Size = new Size(Constants.GetResourceId(5744), Constants.GetResourceId(5748));
			calendarPanel.AutoScroll = Constants.GetResourceId(5752) != 0;
			// 
			// titlePanel
			// 
			titlePanel.BackColor = Color.SlateGray;
			titlePanel.BorderStyle = (BorderStyle)Constants.GetResourceId(5756);
			titlePanel.Controls.Add(monthYearLabel);
			titlePanel.Controls.Add(timeLabel);
			titlePanel.Location = new Point(Constants.GetResourceId(5760), Constants.GetResourceId(5764));
			titlePanel.Name = ResourceStrings.GetKey(7457);
			titlePanel.Size = new Size(Constants.GetResourceId(5768), Constants.GetResourceId(5772));
			// 
			// monthYearLabel
			// 
			monthYearLabel.AutoSize = Constants.GetResourceId(5776) != 0;
			monthYearLabel.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetFloat(5780), (FontStyle)Constants.GetResourceId(5784), (GraphicsUnit)Constants.GetResourceId(5788), (byte)Constants.GetResourceId(5792));
			monthYearLabel.Location = new Point(Constants.GetResourceId(5796), Constants.GetResourceId(5800));
			monthYearLabel.Name = ResourceStrings.GetKey(7486);
			monthYearLabel.Size = new Size(Constants.GetResourceId(5804), Constants.GetResourceId(5808));
			monthYearLabel.Text = ResourceStrings.GetKey(7515);
			// 
			// timeLabel
			// 
			timeLabel.AutoSize = Constants.GetResourceId(5812) != 0;
			timeLabel.BackColor = Color.SlateGray;
			timeLabel.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetFloat(5816), (FontStyle)Constants.GetResourceId(5820), (GraphicsUnit)Constants.GetResourceId(5824), (byte)Constants.GetResourceId(5828));
			timeLabel.ForeColor = Color.Goldenrod;
			timeLabel.Location = new Point(Constants.GetResourceId(5832), Constants.GetResourceId(5836));
			timeLabel.Name = ResourceStrings.GetKey(7532);
			timeLabel.Size = new Size(Constants.GetResourceId(5840), Constants.GetResourceId(5844));
			timeLabel.Text = DateTime.Now.ToString(ResourceStrings.GetKey(7563));
			// 
			// gridPanel
			// 
			gridPanel.BackColor = Color.SlateGray;
			gridPanel.BorderStyle = (BorderStyle)Constants.GetResourceId(5848);
			gridPanel.Controls.Add(todayButton);
			gridPanel.Controls.Add(nextYearButton);
			gridPanel.Controls.Add(yearComboBox);
			gridPanel.Controls.Add(previousYearButton);
			gridPanel.Controls.Add(monthComboBox);
			gridPanel.Controls.Add(nextMonthButton);
			gridPanel.Controls.Add(previousMonthButton);
			gridPanel.Location = new Point(Constants.GetResourceId(5852), Constants.GetResourceId(5856));
			gridPanel.Name = ResourceStrings.GetKey(7574);
			gridPanel.Size = new Size(Constants.GetResourceId(5860), Constants.GetResourceId(5864));
			// 
			// calendarGrid
			// 
			calendarGrid.ColumnHeadersHeightSizeMode = (DataGridViewColumnHeadersHeightSizeMode)Constants.GetResourceId(5868);
			headerCellStyle.Alignment = (DataGridViewContentAlignment)Constants.GetResourceId(5872);
			headerCellStyle.BackColor = Color.Gainsboro;
			headerCellStyle.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetFloat(5876), (FontStyle)Constants.GetResourceId(5880), (GraphicsUnit)Constants.GetResourceId(5884), (byte)Constants.GetResourceId(5888));
			headerCellStyle.ForeColor = Color.Black;
			headerCellStyle.SelectionBackColor = Color.DarkGray;
			headerCellStyle.SelectionForeColor = Color.Black;
			headerCellStyle.WrapMode = (DataGridViewTriState)Constants.GetResourceId(5892);
			calendarGrid.ColumnHeadersDefaultCellStyle = headerCellStyle;
			calendarGrid.Location = new Point(Constants.GetResourceId(5896), Constants.GetResourceId(5900));
			calendarGrid.Name = ResourceStrings.GetKey(7603);
			calendarGrid.Size = new Size(Constants.GetResourceId(5904), Constants.GetResourceId(5908));
			calendarGrid.AllowUserToAddRows = Constants.GetResourceId(5912) != 0;
			calendarGrid.AllowUserToDeleteRows = Constants.GetResourceId(5916) != 0;
			calendarGrid.AllowUserToResizeColumns = Constants.GetResourceId(5920) != 0;
			calendarGrid.AllowUserToResizeRows = Constants.GetResourceId(5924) != 0;
			calendarGrid.AutoGenerateColumns = Constants.GetResourceId(5928) != 0;
			calendarGrid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(5932);
			calendarGrid.ColumnHeadersVisible = Constants.GetResourceId(5936) != 0;
			calendarGrid.ColumnHeadersHeightSizeMode = (DataGridViewColumnHeadersHeightSizeMode)Constants.GetResourceId(5940);
			calendarGrid.RowHeadersVisible = Constants.GetResourceId(5944) != 0;
			calendarGrid.RowHeadersWidthSizeMode = (DataGridViewRowHeadersWidthSizeMode)Constants.GetResourceId(5948);
			calendarGrid.ReadOnly = Constants.GetResourceId(5952) != 0;
			calendarGrid.EnableHeadersVisualStyles = Constants.GetResourceId(5956) != 0;
			calendarGrid.CellPainting += new DataGridViewCellPaintingEventHandler(OnGridCellPainting);
			calendarGrid.KeyDown += new KeyEventHandler(OnGridKeyDown);
			calendarGrid.CellEnter += new DataGridViewCellEventHandler(OnGridCellEnter);
			calendarGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(OnGridCellFormatting);
			calendarGrid.SelectionChanged += new EventHandler(OnGridSelectionChanged);
			calendarGrid.CellClick += new DataGridViewCellEventHandler(OnGridCellClick);
			calendarGrid.CellDoubleClick += new DataGridViewCellEventHandler(OnGridCellDoubleClick);
			calendarGrid.DefaultCellStyle.WrapMode = (DataGridViewTriState)Constants.GetResourceId(5960);
			calendarGrid.RowsDefaultCellStyle.SelectionBackColor = Color.LightSteelBlue;
			calendarGrid.RowsDefaultCellStyle.SelectionForeColor = Color.DarkBlue;
			calendarGrid.RowHeadersDefaultCellStyle.SelectionBackColor = Color.Empty;
			calendarGrid.AlternatingRowsDefaultCellStyle.BackColor = Color.WhiteSmoke;
			calendarGrid.DefaultCellStyle.BackColor = Color.Silver;
			calendarGrid.MultiSelect = Constants.GetResourceId(5964) != 0;
			calendarGrid.SelectionMode = (DataGridViewSelectionMode)Constants.GetResourceId(5968);
			calendarGrid.AllowUserToResizeRows = Constants.GetResourceId(5972) != 0;
			calendarGrid.RowTemplate.Height = Constants.GetResourceId(5976);
			calendarGrid.ScrollBars = (ScrollBars)Constants.GetResourceId(5980);
			calendarGrid.ShowCellToolTips = Constants.GetResourceId(5984) != 0;
			calendarGrid.ShowEditingIcon = Constants.GetResourceId(5988) != 0;
			// 
			// previousMonthButton
			// 
			previousMonthButton.BackColor = Color.White;
			previousMonthButton.FlatStyle = (FlatStyle)Constants.GetResourceId(5992);
			previousMonthButton.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetFloat(5996), (FontStyle)Constants.GetResourceId(6000), (GraphicsUnit)Constants.GetResourceId(6004), (byte)Constants.GetResourceId(6008));
			previousMonthButton.IntensifyLowerColor = Constants.GetResourceId(6012) != 0;
			previousMonthButton.ForeColor = Color.Goldenrod;
			previousMonthButton.Location = new Point(Constants.GetResourceId(6016), Constants.GetResourceId(6020));
			previousMonthButton.Name = ResourceStrings.GetKey(7634);
			previousMonthButton.CornerRadius = Constants.GetResourceId(6024);
			previousMonthButton.Size = new Size(Constants.GetResourceId(6028), Constants.GetResourceId(6032));
			previousMonthButton.Text = ResourceStrings.GetKey(7671);
			previousMonthButton.UseVisualStyleBackColor = Constants.GetResourceId(6036) != 0;
			previousMonthButton.Click += new EventHandler(OnPreviousMonthClick);
			// 
			// nextMonthButton
			// 
			nextMonthButton.BackColor = Color.LightGray;
			nextMonthButton.FlatStyle = (FlatStyle)Constants.GetResourceId(6040);
			nextMonthButton.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetFloat(6044), (FontStyle)Constants.GetResourceId(6048), (GraphicsUnit)Constants.GetResourceId(6052), (byte)Constants.GetResourceId(6056));
			nextMonthButton.IntensifyLowerColor = Constants.GetResourceId(6060) != 0;
			nextMonthButton.ForeColor = Color.Goldenrod;
			nextMonthButton.Location = new Point(Constants.GetResourceId(6064), Constants.GetResourceId(6068));
			nextMonthButton.Name = ResourceStrings.GetKey(7674);
			nextMonthButton.CornerRadius = Constants.GetResourceId(6072);
			nextMonthButton.Size = new Size(Constants.GetResourceId(6076), Constants.GetResourceId(6080));
			nextMonthButton.Text = ResourceStrings.GetKey(7711);
			nextMonthButton.UseVisualStyleBackColor = Constants.GetResourceId(6084) != 0;
			nextMonthButton.Click += new EventHandler(OnNextMonthClick);
			// 
			// todayButton
			// 
			todayButton.BackColor = Color.LightSlateGray;
			todayButton.FlatStyle = (FlatStyle)Constants.GetResourceId(6088);
			todayButton.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetFloat(6092), (FontStyle)Constants.GetResourceId(6096), (GraphicsUnit)Constants.GetResourceId(6100), (byte)Constants.GetResourceId(6104));
			todayButton.IntensifyLowerColor = Constants.GetResourceId(6108) != 0;
			todayButton.ForeColor = Color.Goldenrod;
			todayButton.Location = new Point(Constants.GetResourceId(6112), Constants.GetResourceId(6116));
			todayButton.Name = ResourceStrings.GetKey(7714);
			todayButton.CornerRadius = Constants.GetResourceId(6120);
			todayButton.Size = new Size(Constants.GetResourceId(6124), Constants.GetResourceId(6128));
			todayButton.Text = ResourceStrings.GetKey(7743);
			todayButton.UseVisualStyleBackColor = Constants.GetResourceId(6132) != 0;
			todayButton.Click += new EventHandler(OnTodayClick);
			// 
			// previousYearButton
			// 
			previousYearButton.BackColor = Color.White;
			previousYearButton.FlatStyle = (FlatStyle)Constants.GetResourceId(6136);
			previousYearButton.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetFloat(6140), (FontStyle)Constants.GetResourceId(6144), (GraphicsUnit)Constants.GetResourceId(6148), (byte)Constants.GetResourceId(6152));
			previousYearButton.IntensifyLowerColor = Constants.GetResourceId(6156) != 0;
			previousYearButton.ForeColor = Color.Goldenrod;
			previousYearButton.Location = new Point(Constants.GetResourceId(6160), Constants.GetResourceId(6164));
			previousYearButton.Name = ResourceStrings.GetKey(7750);
			previousYearButton.CornerRadius = Constants.GetResourceId(6168);
			previousYearButton.Size = new Size(Constants.GetResourceId(6172), Constants.GetResourceId(6176));
			previousYearButton.Text = ResourceStrings.GetKey(7671);
			previousYearButton.UseVisualStyleBackColor = Constants.GetResourceId(6180) != 0;
			previousYearButton.Click += new EventHandler(OnPreviousYearClick);
			// 
			// nextYearButton
			// 
			nextYearButton.BackColor = Color.LightGray;
			nextYearButton.FlatStyle = (FlatStyle)Constants.GetResourceId(6184);
			nextYearButton.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetFloat(6188), (FontStyle)Constants.GetResourceId(6192), (GraphicsUnit)Constants.GetResourceId(6196), (byte)Constants.GetResourceId(6200));
			nextYearButton.IntensifyLowerColor = Constants.GetResourceId(6204) != 0;
			nextYearButton.ForeColor = Color.Goldenrod;
			nextYearButton.Location = new Point(Constants.GetResourceId(6208), Constants.GetResourceId(6212));
			nextYearButton.Name = ResourceStrings.GetKey(7785);
			nextYearButton.CornerRadius = Constants.GetResourceId(6216);
			nextYearButton.Size = new Size(Constants.GetResourceId(6220), Constants.GetResourceId(6224));
			nextYearButton.Text = ResourceStrings.GetKey(7711);
			nextYearButton.UseVisualStyleBackColor = Constants.GetResourceId(6228) != 0;
			nextYearButton.Click += new EventHandler(OnNextYearClick);
			// 
			// monthComboBox
			// 
			monthComboBox.BackColor = Color.Gainsboro;
			monthComboBox.DropDownStyle = (ComboBoxStyle)Constants.GetResourceId(6232);
			monthComboBox.FlatStyle = (FlatStyle)Constants.GetResourceId(6236);
			monthComboBox.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetFloat(6240), (FontStyle)Constants.GetResourceId(6244), (GraphicsUnit)Constants.GetResourceId(6248), (byte)Constants.GetResourceId(6252));
			monthComboBox.BackColor = Color.LightGray;
			monthComboBox.FormattingEnabled = Constants.GetResourceId(6256) != 0;
			monthComboBox.IntegralHeight = Constants.GetResourceId(6260) != 0;
			monthComboBox.Location = new Point(Constants.GetResourceId(6264), Constants.GetResourceId(6268));
			monthComboBox.MaxDropDownItems = Constants.GetResourceId(6272);
			monthComboBox.Name = ResourceStrings.GetKey(7820);
			monthComboBox.Size = new Size(Constants.GetResourceId(6276), Constants.GetResourceId(6280));
			// 
			// yearComboBox
			// 
			yearComboBox.BackColor = Color.Gainsboro;
			yearComboBox.DropDownStyle = (ComboBoxStyle)Constants.GetResourceId(6284);
			yearComboBox.FlatStyle = (FlatStyle)Constants.GetResourceId(6288);
			yearComboBox.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetFloat(6292), (FontStyle)Constants.GetResourceId(6296), (GraphicsUnit)Constants.GetResourceId(6300), (byte)Constants.GetResourceId(6304));
			yearComboBox.BackColor = Color.LightGray;
			yearComboBox.FormattingEnabled = Constants.GetResourceId(6308) != 0;
			yearComboBox.IntegralHeight = Constants.GetResourceId(6312) != 0;
			yearComboBox.Location = new Point(Constants.GetResourceId(6316), Constants.GetResourceId(6320));
			yearComboBox.MaxDropDownItems = Constants.GetResourceId(6324);
			yearComboBox.Name = ResourceStrings.GetKey(7853);
			yearComboBox.Size = new Size(Constants.GetResourceId(6328), Constants.GetResourceId(6332));

			for (int year = minYear; year <= maxYear; year += Constants.GetResourceId(6336))
			{
				yearComboBox.Items.Add(year);
			}
			yearComboBox.SelectedIndex = yearComboBox.Items.IndexOf(DateTime.Now.Year);
			yearComboBox.SelectedIndexChanged += new EventHandler(OnYearSelected);

			string[] monthNames = new string[Constants.GetResourceId(6340)];
			monthNames[Constants.GetResourceId(6344)] = ResourceStrings.GetKey(7884);
			monthNames[Constants.GetResourceId(6348)] = ResourceStrings.GetKey(7891);
			monthNames[Constants.GetResourceId(6352)] = ResourceStrings.GetKey(7898);
			monthNames[Constants.GetResourceId(6356)] = ResourceStrings.GetKey(7905);
			monthNames[Constants.GetResourceId(6360)] = ResourceStrings.GetKey(7912);
			monthNames[Constants.GetResourceId(6364)] = ResourceStrings.GetKey(7919);
			monthNames[Constants.GetResourceId(6368)] = ResourceStrings.GetKey(7926);
			monthNames[Constants.GetResourceId(6372)] = ResourceStrings.GetKey(7933);
			monthNames[Constants.GetResourceId(6376)] = ResourceStrings.GetKey(7940);
			monthNames[Constants.GetResourceId(6380)] = ResourceStrings.GetKey(7947);
			monthNames[Constants.GetResourceId(6384)] = ResourceStrings.GetKey(7954);
			monthNames[Constants.GetResourceId(6388)] = ResourceStrings.GetKey(7961);
			monthComboBox.Items.AddRange(monthNames.ToArray());
			monthComboBox.SelectedIndex = DateTime.Now.Month - Constants.GetResourceId(6392);
			monthComboBox.SelectedIndexChanged += new EventHandler(OnMonthSelected);

			ParentControl.Controls.Add(calendarPanel);
		}

		#endregion
		#region Public Methods ########################################################################

		/// <summary>
		/// Uses the stored today, not the current clock. BuildTable resyncs the combo boxes before
		/// SelectedDate and selectedDay are set.
		/// </summary>
		public void ResetToToday()
		{
			DispYear = today.Year;
			DispMonth = today.Month;
			BuildTable(DispYear, DispMonth);
			SelectedDate = today;
			selectedDay = today.Day;
		}

		/// <summary>
		/// Shows or hides the whole calendar panel, including the grid and navigation controls, not
		/// just the title.
		/// </summary>
		public void SetHeaderVisible(bool visible)
		{
			calendarPanel.Visible = visible;
		}

		/// <summary>The same as <see cref="SetHeaderVisible"/>, under the names the site-server grids and the device query use.</summary>
		public void SetValue(bool visible)
		{
			SetHeaderVisible(visible);
		}

		public void Set(bool visible)
		{
			SetHeaderVisible(visible);
		}

		/// <summary>
		/// Disabling the panel also disables every child control on it.
		/// </summary>
		public void SetHeaderEnabled(bool enabled)
		{
			calendarPanel.Enabled = enabled;
		}

		/// <summary>
		/// Returns an empty string for any formatType other than the four handled values. Only the
		/// two prefix-3135 forms convert the date to local time and append the time-zone
		/// abbreviation.
		/// </summary>
		public string FormatDisplayDate(DateTime date, int formatType)
		{
			string result = "";
			TimeZone zone = TimeZone.CurrentTimeZone;
			// Get the local time zone name and build its abbreviation
			string zoneName = zone.IsDaylightSavingTime(date.ToLocalTime()) ? zone.DaylightName : zone.StandardName;
			// The abbreviation is built from one character per visited word of the zone name. Each
			// visited word must therefore be long enough for that index, or the indexing throws.
			string[] zoneWords = zoneName.Split(ResourceStrings.GetKey(3070).ToCharArray());
			string abbreviation = "";
			for (int i = Constants.GetResourceId(6396); i < zoneWords.Length; i += Constants.GetResourceId(6404))
			{
				string word = zoneWords[i];
				abbreviation = string.Concat(abbreviation, (object)word[Constants.GetResourceId(6400)]);
			}
			// The first two forms format the date as given, with no time-zone conversion or
			// abbreviation.
			if (formatType == 0)
			{
				result = string.Concat(ResourceStrings.GetKey(8013), date.ToString(ResourceStrings.GetKey(3088)));
			}
			else if (formatType == Constants.GetResourceId(6408))
			{
				result = string.Concat(ResourceStrings.GetKey(8013), date.ToString(ResourceStrings.GetKey(7563)));
			}
			else if (formatType == Constants.GetResourceId(6412))
			{
				// The date is converted to local time here, matching the zone name chosen above
				// from the daylight test on the local date.
				string prefix = ResourceStrings.GetKey(3135);
				DateTime localDate = date.ToLocalTime();
				result = string.Concat(prefix, localDate.ToString(ResourceStrings.GetKey(3088)), abbreviation);
			}
			else if (formatType == Constants.GetResourceId(6416))
			{
				string prefix = ResourceStrings.GetKey(3135);
				DateTime localDate = date.ToLocalTime();
				result = string.Concat(prefix, localDate.ToString(ResourceStrings.GetKey(7563)), abbreviation);
			}
			return result;
		}

		#endregion
		#region Table Building ########################################################################

		/// <summary>
		/// Builds a fresh DataTable each call and fills each cell with padded day text. Days stop
		/// once daysInMonth is passed, and the remaining cells stay DBNull. For example, a month
		/// whose first day is a Saturday gives startColumn 6, so the first row's only day sits in
		/// column 6.
		/// </summary>
		private void BuildTable(int buildYear, int buildMonth)
		{
			Calendar calendar = new GregorianCalendar();
			// firstOfMonth is built from DispYear and DispMonth, so callers update those before
			// calling.
			DateTime firstOfMonth = new DateTime(DispYear, DispMonth, Constants.GetResourceId(6420));
			// DayOfWeek counts from Sunday as 0, so startColumn is the first day's column in the
			// first row.
			int startColumn = (int)calendar.GetDayOfWeek(firstOfMonth);
			int daysInMonth = DateTime.DaysInMonth(buildYear, buildMonth);
			calendarGrid.DataSource = ComponentHolder051.Payload;

			string[] dayOfWeekTitles = new string[Constants.GetResourceId(6424)];
			dayOfWeekTitles[Constants.GetResourceId(6428)] = ResourceStrings.GetKey(3310);
			dayOfWeekTitles[Constants.GetResourceId(6432)] = ResourceStrings.GetKey(3317);
			dayOfWeekTitles[Constants.GetResourceId(6436)] = ResourceStrings.GetKey(3324);
			dayOfWeekTitles[Constants.GetResourceId(6440)] = ResourceStrings.GetKey(3331);
			dayOfWeekTitles[Constants.GetResourceId(6444)] = ResourceStrings.GetKey(3338);
			dayOfWeekTitles[Constants.GetResourceId(6448)] = ResourceStrings.GetKey(3345);
			dayOfWeekTitles[Constants.GetResourceId(6452)] = ResourceStrings.GetKey(3352);

			int day = Constants.GetResourceId(6456);
			int columnWidth = Constants.GetResourceId(6460);
			int cellPadding = Constants.GetResourceId(6464);

			DataTable dayTable = new DataTable(ResourceStrings.GetKey(7968));
			for (int i = Constants.GetResourceId(6468); i < Constants.GetResourceId(6476); i += Constants.GetResourceId(6472))
			{
				dayTable.Columns.Add(dayOfWeekTitles[i], Type.GetType(ResourceStrings.GetKey(6594)));
			}
			for (int week = Constants.GetResourceId(6480); week < Constants.GetResourceId(6504); week += Constants.GetResourceId(6500))
			{
				DataRow dataRow = dayTable.NewRow();
				for (int column = startColumn; column < Constants.GetResourceId(6492); column += Constants.GetResourceId(6488))
				{
					if (day > daysInMonth)
					{
						break;
					}
					// The padding comes from a format string, which is why every reader of cell
					// text calls Trim before comparing or parsing.
					string prefix = string.Format(ResourceStrings.GetKey(3591), cellPadding, ResourceStrings.GetKey(96));
					int currentDay = day;
					day = currentDay + Constants.GetResourceId(6484);
					dataRow[column] = string.Concat(prefix, (object)currentDay);
				}
				dayTable.Rows.Add(dataRow);
				// Only the first row starts at the weekday offset. Every later row starts at this
				// fixed column.
				startColumn = Constants.GetResourceId(6496);
			}
			calendarGrid.DefaultCellStyle.Font = new Font(ResourceStrings.GetKey(5227), Constants.GetFloat(6508), (FontStyle)Constants.GetResourceId(6512), (GraphicsUnit)Constants.GetResourceId(6516), (byte)Constants.GetResourceId(6520));
			// Columns exist only after binding, so the width and header-style loop must follow
			// this line.
			calendarGrid.DataSource = dayTable;

			DataGridViewCellStyle weekdayStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle weekendStyle = new DataGridViewCellStyle();
			weekendStyle.ForeColor = Color.Red;
			for (int i = Constants.GetResourceId(6524); i < Constants.GetResourceId(6544); i += Constants.GetResourceId(6540))
			{
				calendarGrid.Columns[i].Width = columnWidth;
				calendarGrid.Columns[i].SortMode = (DataGridViewColumnSortMode)Constants.GetResourceId(6528);
				calendarGrid.Columns[i].HeaderCell.Style.Alignment = (DataGridViewContentAlignment)Constants.GetResourceId(6532);
				// Column 0, Sunday, and one other column get a header style with red text. The
				// rest get the default style.
				calendarGrid.Columns[i].HeaderCell.Style = i == 0 || i == Constants.GetResourceId(6536) ? weekendStyle : weekdayStyle;
			}

			monthYearLabel.Text = string.Format(firstOfMonth.ToString(ResourceStrings.GetKey(7985)), new object[Constants.GetResourceId(6548)]);

			// The year combo moves only when DispYear is in its list, otherwise it keeps its
			// current selection. Changing either index raises OnYearSelected or OnMonthSelected,
			// which rebuild the table again.
			yearComboBox.SelectedIndex = yearComboBox.Items.IndexOf(DispYear) > Constants.GetResourceId(6552) ? yearComboBox.Items.IndexOf(DispYear) : yearComboBox.SelectedIndex;
			monthComboBox.SelectedIndex = buildMonth - Constants.GetResourceId(6556);
		}

		/// <summary>
		/// Runs on each tick of the Forms timer from InitializeComponent, so it always executes on
		/// the UI thread.
		/// </summary>
		private void OnClockTick(object sender, EventArgs e)
		{
			//If the time zone is shown, show the selected date with the current time
			if (ShowTZ)
			{
				int formatType = IsUTC ? Constants.GetResourceId(6560) : Constants.GetResourceId(6564);
				// The new DateTime has an unspecified Kind, so ToUniversalTime treats it as local
				// time. The local formats in FormatDisplayDate convert it back with ToLocalTime.
				DateTime shownTime = new DateTime(SelectedDate.Year, SelectedDate.Month, SelectedDate.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
				timeLabel.Text = FormatDisplayDate(shownTime.ToUniversalTime(), formatType);
				return;
			}
			timeLabel.Text = DateTime.Now.ToString(ResourceStrings.GetKey(7563));
		}

		#endregion
		#region Navigation Events #####################################################################

		/// <summary>
		/// PrevMonth updates DispYear and DispMonth as a side effect, so BuildTable and the next
		/// navigation see the new month. The same selectedDay is used in both dates, so it must
		/// exist in every month.
		/// </summary>
		private void OnPreviousMonthClick(object sender, EventArgs e)
		{
			selectedDay = Constants.GetResourceId(6568);
			DateTime target = PrevMonth(new DateTime(DispYear, DispMonth, selectedDay));
			SelectedDate = new DateTime(target.Year, target.Month, selectedDay);
			BuildTable(target.Year, target.Month);
		}

		/// <summary>
		/// Mirrors the previous-month handler, using NextMonth for the year rollover.
		/// </summary>
		private void OnNextMonthClick(object sender, EventArgs e)
		{
			selectedDay = Constants.GetResourceId(6572);
			DateTime target = NextMonth(new DateTime(DispYear, DispMonth, selectedDay));
			SelectedDate = new DateTime(target.Year, target.Month, selectedDay);
			BuildTable(target.Year, target.Month);
		}

		private void OnTodayClick(object sender, EventArgs e)
		{
			ResetToToday();
		}

		/// <summary>
		/// DispYear is changed before BuildTable with no check against minYear. A year outside the
		/// combo's range leaves the combo on its old entry.
		/// </summary>
		private void OnPreviousYearClick(object sender, EventArgs e)
		{
			selectedDay = Constants.GetResourceId(6576);
			int year = DispYear - Constants.GetResourceId(6580);
			DispYear = year;
			SelectedDate = new DateTime(year, DispMonth, selectedDay);
			BuildTable(DispYear, DispMonth);
		}

		/// <summary>
		/// Same as the previous-year handler in the other direction. DateTime throws if the year
		/// leaves its 1 to 9999 range.
		/// </summary>
		private void OnNextYearClick(object sender, EventArgs e)
		{
			selectedDay = Constants.GetResourceId(6584);
			int year = DispYear + Constants.GetResourceId(6588);
			DispYear = year;
			SelectedDate = new DateTime(year, DispMonth, selectedDay);
			BuildTable(DispYear, DispMonth);
		}

		/// <summary>
		/// Also fires when BuildTable changes the month index, so selectedDay is reset there too.
		/// </summary>
		private void OnMonthSelected(object sender, EventArgs e)
		{
			selectedDay = Constants.GetResourceId(6592);
			DispMonth = monthComboBox.SelectedIndex + Constants.GetResourceId(6596);
			SelectedDate = new DateTime(DispYear, DispMonth, selectedDay);
			BuildTable(DispYear, DispMonth);
		}

		private void OnYearSelected(object sender, EventArgs e)
		{
			selectedDay = Constants.GetResourceId(6600);
			// Items were added as boxed ints, so Convert.ToInt32 reads the year back directly.
			DispYear = Convert.ToInt32(yearComboBox.SelectedItem);
			SelectedDate = new DateTime(DispYear, DispMonth, selectedDay);
			BuildTable(DispYear, DispMonth);
		}

		#endregion
		#region DataGridView Events ###################################################################

		/// <summary>
		/// Cells tinted LightSteelBlue, the selected day, are painted again and framed in dark
		/// blue. The rectangle is shrunk because DrawRectangle covers one pixel past the given
		/// width and height.
		/// </summary>
		private void OnGridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			e.Paint(e.CellBounds, (DataGridViewPaintParts)Constants.GetResourceId(6604));
			e.Handled = Constants.GetResourceId(6608) != 0;
			if (e.CellStyle.BackColor == Color.LightSteelBlue)
			{
				e.Paint(e.CellBounds, (DataGridViewPaintParts)Constants.GetResourceId(6612));
				using (Pen borderPen = new Pen(Color.DarkBlue, Constants.GetFloat(6616)))
				{
					Rectangle bounds = e.CellBounds;
					bounds.Width = bounds.Width - Constants.GetResourceId(6620);
					bounds.Height = bounds.Height - Constants.GetResourceId(6624);
					e.Graphics.DrawRectangle(borderPen, bounds);
				}
				e.Handled = Constants.GetResourceId(6628) != 0;
			}
		}

		/// <summary>
		/// Marks a fixed set of key codes as handled so the grid does not act on them. Other keys
		/// pass through.
		/// </summary>
		private void OnGridKeyDown(object sender, KeyEventArgs e)
		{
			if ((int)e.KeyCode == Constants.GetResourceId(6632)
				|| (int)e.KeyCode == Constants.GetResourceId(6636)
				|| (int)e.KeyCode == Constants.GetResourceId(6640)
				|| (int)e.KeyCode == Constants.GetResourceId(6644)
				|| (int)e.KeyCode == Constants.GetResourceId(6648)
				|| (int)e.KeyCode == Constants.GetResourceId(6652)
				|| (int)e.KeyCode == Constants.GetResourceId(6656)
				|| (int)e.KeyCode == Constants.GetResourceId(6660)
				|| (int)e.KeyCode == Constants.GetResourceId(6664))
			{
				e.Handled = Constants.GetResourceId(6668) != 0;
			}
		}

		/// <summary>
		/// Skips null, DBNull and blank cells, so empty cells never change the selection. After
		/// parsing the day it clears the back colour of a fixed block of cells, which must lie
		/// within the grid's rows, then tints the entered cell.
		/// </summary>
		private void OnGridCellEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex != Constants.GetResourceId(6672))
			{
				if (calendarGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
				{
					if (calendarGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != (object)DBNull.Value)
					{
						string cellText = calendarGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim();
						if (cellText != "")
						{
							selectedDay = Convert.ToInt32(cellText);
							SelectedDate = new DateTime(DispYear, DispMonth, selectedDay);
							for (int row = Constants.GetResourceId(6676); row < Constants.GetResourceId(6696); row += Constants.GetResourceId(6692))
							{
								for (int column = Constants.GetResourceId(6680); column < Constants.GetResourceId(6688); column += Constants.GetResourceId(6684))
								{
									calendarGrid.Rows[row].Cells[column].Style.BackColor = Color.Empty;
								}
							}
							calendarGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightSteelBlue;
						}
					}
				}
			}
		}

		/// <summary>
		/// Highlights use an exact match on the day's text.
		/// </summary>
		private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.Value != null)
			{
				if (e.Value != (object)DBNull.Value)
				{
					DataGridViewCell cell = calendarGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
					string cellText = e.Value.ToString().Trim();
					// Today is coloured only when the displayed year and month are today's.
					if (DispYear == today.Year)
					{
						if (DispMonth == today.Month)
						{
							int todayDay = today.Day;
							// The whole day text must match, so only today's cell is coloured.
							if (cellText == todayDay.ToString())
							{
								e.CellStyle.BackColor = Color.CornflowerBlue;
								e.CellStyle.ForeColor = Color.White;
								e.CellStyle.Font = new Font(ResourceStrings.GetKey(8002), Constants.GetFloat(6700), (FontStyle)Constants.GetResourceId(6704));
							}
						}
					}
					// This runs after the today check, so a selected today keeps white bold text
					// but gets a LightSteelBlue background.
					if (cell.Value.ToString().Trim() == selectedDay.ToString())
					{
						e.CellStyle.BackColor = Color.LightSteelBlue;
					}
				}
			}
		}

		/// <summary>
		/// The tint is skipped for blank cells, but a DBNull cell reaches ToString as an empty
		/// string.
		/// </summary>
		private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (CellClicked != null)
			{
				CellClicked(calendarGrid, ValueHolder111.Value);
			}
			if (e.ColumnIndex > Constants.GetResourceId(6708))
			{
				if (e.RowIndex > Constants.GetResourceId(6712))
				{
					string cellText = "";
					cellText = calendarGrid[e.ColumnIndex, e.RowIndex].Value.ToString().Trim();
					if (cellText != "")
					{
						calendarGrid[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.LightBlue;
					}
				}
			}
		}

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread, so the colour reset is
		/// marshalled to the grid with BeginInvoke. Stop after the first tick makes the timer fire
		/// once.
		/// </summary>
		private void OnGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (CellDoubleClicked != null)
			{
				CellDoubleClicked(calendarGrid, ValueHolder111.Value);
			}
			if (e.ColumnIndex > Constants.GetResourceId(6716))
			{
				if (e.RowIndex > Constants.GetResourceId(6720))
				{
					System.Timers.Timer flashTimer = new System.Timers.Timer(Constants.GetDouble(6724));
					flashTimer.Enabled = Constants.GetResourceId(6732) != 0;
					flashTimer.Elapsed += (source, args) =>
					{
						calendarGrid.BeginInvoke(new Action(() =>
						{
							calendarGrid[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Empty;
						}));
						flashTimer.Stop();
					};
				}
			}
		}

		/// <summary>
		/// Clearing every selection hides the grid's built-in highlight. Selection is shown only
		/// through the back colours set in the cell handlers.
		/// </summary>
		private void OnGridSelectionChanged(object sender, EventArgs e)
		{
			calendarGrid.ClearSelection();
		}

		#endregion
		#region Month Stepping ########################################################################

		/// <summary>
		/// Wraps from the first month to the previous year. DispYear and DispMonth are updated
		/// before the date is returned.
		/// </summary>
		private DateTime PrevMonth(DateTime date)
		{
			DateTime result;
			if (date.Month != Constants.GetResourceId(6736))
			{
				result = new DateTime(date.Year, date.Month - Constants.GetResourceId(6740), Constants.GetResourceId(6744));
			}
			else
			{
				date = new DateTime(date.Year - Constants.GetResourceId(6748), Constants.GetResourceId(6752), Constants.GetResourceId(6756));
				result = date;
			}
			date = result;
			DispYear = date.Year;
			DispMonth = date.Month;
			return date;
		}

		/// <summary>
		/// Mirror of PrevMonth, wrapping the last month into the next year.
		/// </summary>
		private DateTime NextMonth(DateTime date)
		{
			date = date.Month == Constants.GetResourceId(6760)
				? new DateTime(date.Year + Constants.GetResourceId(6772), Constants.GetResourceId(6776), Constants.GetResourceId(6780))
				: new DateTime(date.Year, date.Month + Constants.GetResourceId(6764), Constants.GetResourceId(6768));
			DispYear = date.Year;
			DispMonth = date.Month;
			return date;
		}

		/// <summary>
		/// Only suppresses finalization. The child controls stay in the parent control's Controls
		/// collection.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
