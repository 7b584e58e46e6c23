#pragma warning disable 1591

namespace App
{
    using System;
    using System.Threading;
    using System.Collections.Generic;
    using System.DirectoryServices;
    using System.DirectoryServices.ActiveDirectory;
    using System.DirectoryServices.AccountManagement;
    using System.IO;
    using System.IO.Compression;
    using System.Security.Cryptography;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.Management;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Runtime;
    using System.Runtime.Caching;
    using System.Runtime.Versioning;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.AccessControl;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Principal;
    using System.Windows.Forms;
    using System.Collections.Concurrent;
    using System.Windows.Forms.VisualStyles;
    using System.Drawing;
    using System.Drawing.Text;
    using System.ServiceProcess;
    
    
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Static state is shared by every MainForm and every thread that reads it. With no
        /// initializer, the string starts as null and the counter as 0. Plain static fields have no
        /// locking, so writes from worker threads need their own synchronization.
        /// </summary>
        private static string LastStatusMessage;
        private static int RetryCount;
        /// <summary>
        /// These five static unsigned bit sets start at 0, with no bit set. Each holds 32
        /// independent bits, so a mask test such as (StartupFlags &amp; 0x4) != 0 reads bit 2
        /// without touching the others.
        /// </summary>
        private static uint StartupFlags;
        private static uint CacheFlags;
        private static uint ErrorFlags;
        private static uint DisplayFlags;
        private static uint ServiceFlags;
        /// <summary>
        /// A CancellationTokenSource can be cancelled only once, and its tokens stay cancelled
        /// afterwards. New cancellable work needs a fresh instance, and the old one should be
        /// disposed.
        /// </summary>
        private CancellationTokenSource cancellationSource;
        /// <summary>
        /// After Set, a ManualResetEvent stays signaled until Reset is called. Every thread blocked
        /// in WaitOne is released together, and later waits pass straight through until the next
        /// Reset.
        /// </summary>
        private ManualResetEvent pauseEvent;
        /// <summary>
        /// static readonly fixes only the reference, which can be set only by a static initializer
        /// or the static constructor. The CacheItemPolicy object it points to stays mutable.
        /// </summary>
        public static readonly CacheItemPolicy CachePolicy;
        /// <summary>
        /// These three public static caches are shared by every form instance. MemoryCache accepts
        /// concurrent reads and writes, and it drops entries when their policy expires them or
        /// memory runs short. It also implements IDisposable.
        /// </summary>
        public static MemoryCache PrimaryCache;
        public static MemoryCache Cache;
        public static MemoryCache TertiaryCache;
        public bool IsAutoRefresh;
        /// <summary>
        /// This source is separate from cancellationSource, and the two are not linked. Cancelling
        /// one leaves tokens from the other uncancelled.
        /// </summary>
        private CancellationTokenSource refreshCancellation;
        /// <summary>
        /// DoWork runs on a thread-pool thread. When started from the UI thread, ProgressChanged
        /// and RunWorkerCompleted are raised back on the UI thread. Calling RunWorkerAsync while
        /// IsBusy is true throws InvalidOperationException. ReportProgress and CancelAsync also
        /// require WorkerReportsProgress and WorkerSupportsCancellation to be true.
        /// </summary>
        private System.ComponentModel.BackgroundWorker scanWorker;
        private System.ComponentModel.BackgroundWorker exportWorker;
        private string serverName;
        /// <summary>
        /// A ManagementScope uses these settings for user, password, authority, impersonation and
        /// timeout. WMI refuses user credentials on a local connection, so credentials apply only
        /// to remote hosts.
        /// </summary>
        private System.Management.ConnectionOptions connectionOptions;
        private ListViewColumnSorter namespaceSort;
        private ListViewColumnSorter classSort;
        private ListViewColumnSorter backupServer;
        private ListViewColumnSorter archiveServer;
        /// <summary>
        /// Color is a struct, so an unassigned Color field holds Color.Empty, with ARGB 0 and
        /// IsEmpty true. Color equality also compares name state, so Color.Empty does not equal
        /// Color.FromArgb(0, 0, 0, 0).
        /// </summary>
        private Color highlightColor;
        private bool isSyncing;
        private ActionButton backItem;
        private ActionButton detailsEnabled;
        private ActionButton detailLabel;
        private ActionButton archiveTarget;
        public GridOptions Pager;
        public GridOptions Options;
        public GridOptions Options2;
        public GridOptions Options4;
        public GridOptions QuinaryOption;
        public GridOptions SecondOption;
        public GridOptions Output;
        public GridOptions Options3;
        public GridOptions Progress;
        public GridOptions DenaryOption;
        private Label StatusLabel3;
        private Label DetailLabel;
        public bool IsVerbose;
        public string OutputPath;
        public bool ShouldRetry;
        /// <summary>
        /// A runspace must be opened before a pipeline can run in it. By default it runs one
        /// pipeline at a time. Variables and imported modules persist between commands in the same
        /// runspace until it is disposed.
        /// </summary>
        private Runspace powerShellRunspace;
        private DataLoader sessionState;
        public PageSource Loader;
        public string FilterText2;
        /// <summary>
        /// Controls bound to a BindingSource follow its Position. Replacing DataSource changes the
        /// list seen by every bound control at once.
        /// </summary>
        public BindingSource Bindings;
        private PageListView isBusy2;
        private DirectoryMonitor dataPump;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread through the message loop, so
        /// ticks never overlap but a slow handler freezes the window. Nothing fires until Enabled
        /// is true or Start is called.
        /// </summary>
        private System.Windows.Forms.Timer probeTimer;
        private System.Windows.Forms.Timer refreshTimer;
        /// <summary>
        /// These static values default to false and null until assigned. They keep their values
        /// across every MainForm instance for the life of the AppDomain.
        /// </summary>
        public static bool IsElevated;
        public static string ApplicationDirectory;
        public static bool IsDebugMode;
        /// <summary>
        /// Clearing or dropping this collection does not dispose the X509Certificate2 objects it
        /// holds. Each certificate's key handles are released only when that certificate is
        /// disposed or finalized.
        /// </summary>
        private X509Certificate2Collection certificateStore;
        private HelpProvider helpProvider;
        public string SortColumn;
        public bool IsDirty;
        private CacheHelpers.CacheEntryFactory entryFactory;
        private bool isLoaded;
        public CalendarPicker Navigator;
        public CalendarControl Busy;
        private LogMonitor activeWorker;
        /// <summary>
        /// Field initializers run before the constructor body, so ProgressInfo is non-null from the
        /// start.
        /// </summary>
        public Counter ProgressInfo = new Counter();
        public bool IsPaused;
        public string ExportFileName;
        private ControlHost directoryTarget;
        private PageStore pageStore;
        public static Color DefaultAccentColor;
        public Color ErrorColor;
        public Color WarningColor;
        public Color HighlightColor2;
        public Color InfoColor;
        public Color HighlightColor;
        public Color TextColor;
        public Color HeaderColor;
        public Color RowColor;
        public Color AlternateRowColor;
        public Color HeadingColor;
        public Color FocusColor;
        private int hoveredIndex;
        private CommandRunner displayModel;
        public object[,] GridCells;
        private static readonly Dictionary<string, Dictionary<int, string>> localizedStrings;
        private string lastResult;
        private Color titleColor;
        private Color defaultNodeColor;
        private Color alertBackColor;
        private Color defaultColor;
        private Color alternateRowColor;
        private Color borderTint;
        private Color detailBackColor;
        private Color toolbarColor;
        private Color gridForeColor;
        private Color panelColor;
        private Color backdropColor;
        /// <summary>
        /// ItemNames and ColumnNames start as empty lists. primaryItems and completedHosts have no
        /// initializer and stay null until assigned.
        /// </summary>
        private List<string> ItemNames = new List<string>();
        /// <summary>
        /// FileInfo reads attributes such as Exists and Length on first access and caches them.
        /// Refresh must be called to see later changes on disk.
        /// </summary>
        private FileInfo currentFile;
        private List<string> ColumnNames = new List<string>();
        private List<string> primaryItems;
        private List<string> completedHosts;
        private string hostName;
        private int searchMode;
        private bool filterEnabled;
        private bool isConnected;
        private Progress2 sortState;
        public string DomainName;
        public Color ActiveColor;
        private bool isBusy;
        public string FilterText;
        private Color accentColor;
        /// <summary>
        /// With the default string comparer, SortedDictionary orders keys by culture-sensitive
        /// comparison, so "a" sorts before "B" although ordinal order puts "B" first. Add throws
        /// ArgumentException on a duplicate key, while the indexer overwrites the existing value.
        /// </summary>
        private SortedDictionary<string, string> sortedSettings;
        private SortedDictionary<string, string> sortedEnvironment;
        /// <summary>
        /// Disposing an IContainer disposes every component added to it. This lets non-control
        /// components such as timers, tool tips and image lists be released together.
        /// </summary>
        private System.ComponentModel.IContainer componentContainer;
        /// <summary>
        /// Each control field is only a reference. A control appears only after it is added to a
        /// parent's Controls collection, and one that is never added or contained is not disposed
        /// with the form.
        /// </summary>
        private GroupBox connectionGroup;
        private Button loadButton;
        private Button disconnectButton;
        private GroupBox optionsGroup;
        private GroupBox filterGroup;
        private TextBox searchBox;
        private GroupBox optionsGroup3;
        /// <summary>
        /// In DropDownList style, a ComboBox accepts only listed items. SelectedIndex stays -1 and
        /// SelectedItem stays null while nothing is chosen.
        /// </summary>
        private ComboBox pageSizeBox;
        private ComboBox domainComboBox;
        private Button browseButton2;
        private MenuStrip mainMenu;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStripMenuItem settingsMenuItem;
        private ToolStripMenuItem toolsMenuItem;
        private ToolStripMenuItem secondMenuItem;
        private TabControl mainTabs;
        private TabPage overviewTab;
        private TabPage detailsTab;
        private GroupBox targetGroup;
        private ComboBox fileTypeCombo;
        private GroupBox optionsGroup2;
        private TextBox queryTextBox;
        private Label queryLabel;
        private ComboBox levelComboBox;
        private Label operatorLabel;
        private ComboBox groupCombo;
        private Label valueLabel;
        private ComboBox filterCombo;
        private Label sortLabel;
        private TextBox limitTextBox;
        private ComboBox categoryCombo;
        private Label hintLabel6;
        private TextBox authorBox;
        private TextBox descriptionBox;
        private Label userLabel;
        private Label passwordLabel;
        private Label domainLabel;
        private Label serverLabel;
        private Label portLabel;
        private Label timeoutLabel;
        private TextBox keywordsBox;
        /// <summary>
        /// Grids and other controls must be touched only on the thread that created them. Results
        /// gathered in a worker's DoWork reach them through Invoke or the worker's completion
        /// events.
        /// </summary>
        private DataGridView resultsGrid2;
        private GroupBox detailsGroup2;
        private Label rowCountLabel;
        private Label detailLabel3;
        private Button runQueryButton;
        private Button cancelQueryButton;
        private Label statusTextLabel;
        private Label authorLabel;
        private Label lastRunLabel;
        private TabPage pagesTab;
        private RichTextBox OutputBox;
        private DataGridView resultsGrid;
        private RichTextBox notesBox;
        private GroupBox scriptOptionsGroup;
        private ComboBox driveComboBox;
        private TextBox SearchBox2;
        /// <summary>
        /// A ContextMenuStrip opens on right-click once assigned to a control's ContextMenuStrip
        /// property. Setting e.Cancel in its Opening event suppresses it.
        /// </summary>
        private ContextMenuStrip CellMenu;
        private Label hintLabel4;
        private ToolStripMenuItem CopyItem;
        private ToolStripMenuItem PasteItem;
        private Button browseButton;
        private ContextMenuStrip InsertMenu;
        private ToolStripMenuItem gridExportMenuItem;
        private GroupBox exclusionsGroup;
        private TextBox excludeTextBox;
        private CheckBox exactMatchCheck;
        private Button addExclusionButton;
        private Button cancelButton2;
        private ComboBox exclusionTypeComboBox;
        private TextBox commentBox;
        private Button CopyButton2;
        private Button CopyButton;
        private ToolStripMenuItem exportCsvMenuItem;
        private ToolStripMenuItem exportJsonMenuItem;
        private ContextMenuStrip gridContextMenu;
        private ToolStripMenuItem listRemoveMenuItem;
        private TabPage historyTab;
        private GroupBox SourceGroup;
        private ListBox LeftListBox;
        private GroupBox historyDetailGroup;
        private RichTextBox SourceNotes;
        private GroupBox TargetGroup;
        private ListBox RightListBox;
        private Button favoriteAddButton;
        private GroupBox PreviewGroup;
        private RichTextBox outputBox;
        private GroupBox GridGroup;
        private DataGridView DataGrid;
        private TextBox SearchBox;
        private Button SearchButton;
        private Label SearchLabel;
        /// <summary>
        /// C# names are case-sensitive, so pairs such as mainTabs/MainTabs, detailsTab/DetailsTab,
        /// searchBox/SearchBox, outputBox/OutputBox and dataGrid/DataGrid are distinct fields that
        /// may hold different controls.
        /// </summary>
        private TabControl MainTabs;
        private TabPage detailSummaryTab;
        private TabPage DetailsTab;
        private Button AddButton;
        private ComboBox CategoryCombo;
        private Label detailSourceLabel;
        private Label CategoryLabel;
        private Button RemoveButton;
        private Button EditButton;
        private DataGridView DetailGrid;
        private TextBox NameBox;
        private Button ExportButton;
        private Button detailCloseButton;
        private Label CountLabel;
        private ComboBox StatusCombo;
        private Label StatusLabel2;
        private TabPage settingsTab;
        private GroupBox settingsGroup;
        private Button confirmButton;
        private RadioButton firstOptionRadio;
        private ComboBox RegionCombo;
        private Label CountLabel2;
        private ComboBox ModeCombo;
        private RadioButton secondOptionRadio;
        private Label countLabel;
        private TextBox CodeBox;
        private RichTextBox DescriptionBox;
        private GroupBox HistoryGroup;
        private DataGridView HistoryGrid;
        private ToolTip helpToolTip;
        private Button ExportButton2;
        private ToolStripMenuItem viewLogMenuItem;
        private ToolStripMenuItem viewStatsMenuItem;
        private RichTextBox logBox;
        private PictureBox BusyIndicator;
        private PictureBox iconPictureBox;
        /// <summary>
        /// ShowDialog returns DialogResult.OK only when a file was chosen, and FileName is
        /// meaningful only then. Filter must be description|pattern pairs, such as
        /// "Text|*.txt|All|*.*", or setting it throws ArgumentException.
        /// </summary>
        private OpenFileDialog openFileDialog;
        /// <summary>
        /// In Details view, a ListView shows one column per header in its Columns collection. A
        /// ListViewItem's Text fills the first column and SubItems[n] fills column n, so the order
        /// of these twenty headers matches subitem order.
        /// </summary>
        private ColumnHeader ResultIdHeader;
        private ColumnHeader ResultNameHeader;
        private ColumnHeader ResultTypeHeader;
        private ColumnHeader ResultStatusHeader;
        private ColumnHeader ResultHostHeader;
        private ColumnHeader ResultDomainHeader;
        private ColumnHeader ResultPortHeader;
        private ColumnHeader ResultUserHeader;
        private ColumnHeader ResultStartHeader;
        private ColumnHeader ResultEndHeader;
        private ColumnHeader ResultDurationHeader;
        private ColumnHeader ResultRowsHeader;
        private ColumnHeader ResultSizeHeader;
        private ColumnHeader ResultErrorHeader;
        private ColumnHeader ResultMessageHeader;
        private ColumnHeader ResultSourceHeader;
        private ColumnHeader ResultOwnerHeader;
        private ColumnHeader ResultPathHeader;
        private ColumnHeader ResultCreatedHeader;
        private ColumnHeader ResultModifiedHeader;
        private Label detailLabel2;
        private Label hostStatusLabel;
        private ToolStripMenuItem RemoveItem;
        private CheckBox autoRefreshCheckBox;
        private CheckBox quoteCheckBox;
        private CheckBox headerCheckBox;
        private CheckBox ignoreCaseCheckBox;
        private ToolStripMenuItem checkUpdatesMenuItem;
        private Label patternLabel;
        private Label errorCountLabel;
        private Label fileLabel;
        private Label sizeLabel;
        private Label categoryLabel;
        private ToolStripMenuItem saveLayoutMenuItem;
        private ContextMenuStrip HeaderMenu;
        private ToolStripMenuItem tabCloseMenuItem;
        private Label statusLabel2;
        private Panel topPanel;
        /// <summary>
        /// A BindingNavigator moves only its own BindingSource. Its text box shows the 1-based
        /// position, so Position 0 displays as 1. Buttons act only when assigned to properties such
        /// as MoveFirstItem or AddNewItem.
        /// </summary>
        private BindingNavigator navigator;
        private ToolStripLabel pageCountLabel;
        private ToolStripProgressBar loadProgress2;
        private ToolStripButton firstRecordButton;
        private ToolStripButton exportButton;
        private ToolStripButton nextRecordButton;
        private ToolStripSeparator navSeparatorOne;
        private ToolStripTextBox recordNumberTextBox;
        private ToolStripSeparator navSeparatorTwo;
        private ToolStripButton addButton;
        private ToolStripButton addRecordButton;
        private ToolStripButton deleteButton;
        private ToolStripSeparator navSeparatorThree;
        private ToolStripSeparator navSeparatorFour;
        private ToolStripLabel recordCountLabel;
        private ToolStripSeparator navSeparatorFive;
        private ToolStripTextBox recordFilterTextBox;
        private Panel bottomPanel2;
        private Panel rightPanel2;
        private Panel bottomPanel;
        private Label footerLabel;
        private Panel headerPanel;
        private Panel rightPanel;
        private Panel contentPanel2;
        private Panel buttonPanel;
        private Panel filterPanel4;
        private Panel summaryPanel;
        private Panel infoPanel;
        private Panel statusPanel;
        private Panel LeftPanel;
        private Panel RightPanel;
        private Panel FooterPanel;
        private Panel gridPanel;
        private Panel editorPanel;
        private Panel optionsPanel;
        private Panel resultsPanel;
        private Panel chartPanel;
        private TextBox commentTextBox;
        private Panel footerPanel2;
        private TextBox FilterBox2;
        /// <summary>
        /// An ImageList stores every image at one ImageSize and color depth, scaling images added
        /// at other sizes. Controls refer to its images by index or key.
        /// </summary>
        private ImageList iconImageList;
        /// <summary>
        /// Status labels with Spring set to true share the leftover width of the StatusStrip. A
        /// ToolStripProgressBar throws ArgumentOutOfRangeException for a Value outside
        /// Minimum..Maximum.
        /// </summary>
        private StatusStrip statusStrip;
        private ToolStripProgressBar progressBar;
        private ToolStripStatusLabel statusLabel3;
        private ToolStripStatusLabel countLabel2;
        private ToolStripStatusLabel statusLabel;
        private ToolStripStatusLabel hostLabel;
        private ToolStripStatusLabel statusVersionLabel;
        private Label HintLabel;
        /// <summary>
        /// WebBrowser hosts an ActiveX control and must live on an STA thread. DocumentCompleted
        /// can fire more than once for a page with frames.
        /// </summary>
        private WebBrowser previewBrowser;
        private RichTextBox notesRichText;
        private Label notesLabel;
        private TextBox PathTextBox;
        private Label StatusLabel;
        private Button exportButton5;
        private Button exportButton6;
        private Button firstButtonC;
        private Button firstButtonD;
        private ToolStripStatusLabel statusMessageLabel;
        private ToolStripMenuItem languageMenuItem;
        /// <summary>
        /// FlowLayoutPanel places children in FlowDirection order and wraps them to a new row when
        /// WrapContents is true. The labels therefore keep their added order rather than fixed
        /// coordinates.
        /// </summary>
        private FlowLayoutPanel chipsPanel;
        private Label nameChipLabel;
        private Label roleChipLabel;
        private Label regionChipLabel;
        private Label tagChipLabel;
        private CheckBox autoScrollCheck;
        private CheckBox confirmCheck;
        private Button BrowseButton;
        private Label cacheSizeLabel;
        private Button newButton;
        private Button loadSettingsButton;
        private Button exportButton4;
        private Button exitButton;
        private CheckBox autoSaveCheck;
        private Button SaveButton;
        private CheckBox ActiveCheck;
        private Button RefreshButton;
        private Button ResetButton;
        private Button CloseButton;
        private Button HelpButton;
        private Label ErrorLabel;
        private Button exportButton2;
        private Button OkButton;
        private CheckBox EnabledCheck;
        private Button ImportButton;
        private Button ViewButton;
        private Button SubmitButton;
        private Label TitleLabel;
        private Panel scheduleRowPanel;
        private Panel scheduleTimePanel;
        private ComboBox encodingCombo;
        private Panel scheduleOptionsPanel;
        private Label hintLabel5;
        private Label hintLabel3;
        private Label pageLabel;
        private ToolStripMenuItem scheduleMenuItem;
        private PictureBox logoBox;
        private TabPage logTab;
        private GroupBox logFilterGroup;
        private GroupBox logListGroup;
        private Panel leftPanel;
        private Panel logListPanel;
        private RichTextBox outputBox2;
        private Panel fourthPanel;
        private PictureBox logoPicture2;
        private Button browseButton3;
        private Button detailsButton;
        private CheckBox logAutoScrollCheckBox;
        private Button firstButton;
        private Button fourthButtonB;
        private Button addButton2;
        private Button fourthButtonD;
        private Label fifthTabTitle;
        private BindingNavigator logNavigator;
        private ToolStripLabel lastPageLabel;
        private ToolStripProgressBar loadProgress;
        private ToolStripButton logFirstButton;
        private ToolStripButton firstButton3;
        private ToolStripButton copyButton;
        private ToolStripSeparator logSeparatorOne;
        private ToolStripTextBox logPageTextBox;
        private ToolStripSeparator logSeparatorTwo;
        private ToolStripButton logLastButton;
        private ToolStripButton lastButton;
        private ToolStripButton logDeleteButton;
        private ToolStripSeparator logSeparatorThree;
        private ToolStripSeparator logSeparatorFour;
        private ToolStripLabel logTotalLabel;
        private ToolStripSeparator logSeparatorFive;
        private ToolStripTextBox filterTextBox;
        private Panel filterPanel;
        private DataGridView resultGrid;
        private RichTextBox logNotesText;
        private GroupBox logSummaryGroup;
        private Panel fifthPanel;
        private ComboBox FilterBox;
        private Button logSaveButton;
        private Button cancelButton;
        private TextBox groupNameBox;
        private GroupBox logSourceGroup;
        private Panel hostPanel;
        private ConnectionSettings2 filterCheck;
        private PictureBox overviewPictureBox;
        private PictureBox detailPictureBox;
        private TabPage aboutTab;
        private GroupBox aboutGroup;
        private Panel filterPanel3;
        /// <summary>
        /// Radio buttons are mutually exclusive only among siblings in the same parent container,
        /// so buttons in different panels or group boxes can be checked at the same time.
        /// </summary>
        private RadioButton lightThemeRadio;
        private RadioButton darkThemeRadio2;
        private RadioButton radioOptionThree;
        private RadioButton highContrastRadio;
        private RadioButton compactViewRadio;
        private RadioButton comfortViewRadio;
        private RadioButton fullViewRadio;
        private ComboBox pageSelector;
        private Button browseButton4;
        private Panel filterPanel2;
        private Label colorLabel;
        private Label fontLabel;
        private Label emptyHostLabel;
        private Label primaryLabel;
        private Label endDayLabel;
        private Label spacingLabel;
        private Button applyThemeButton;
        private Button resetThemeButton;
        private TextBox fileBox;
        private TextBox endDateBox;
        private GroupBox groupOptions;
        private Panel advancedPanel;
        private ConnectionSettings2 selectedItem;
        private Label hintLabel2;
        private RadioButton exactMatchRadio;
        private RadioButton prefixMatchRadio;
        private Panel manualPanel;
        private Label messageLabel;
        private Button manualApplyButton;
        private Button manualResetButton;
        private TextBox manualInputTextBox;
        private Label manualHintLabel;
        private TextBox queryBox;
        private TextBox serverBox;
        private Label manualStatusLabel;
        private GroupBox detailsGroup3;
        private Panel FilterPanel;
        private DataGridView resultsGrid3;
        private Panel footerPanel;
        private RichTextBox ResultBox;
        private Panel GridPanel;
        private PictureBox manualImageBox;
        private Button manualPrintButton;
        private Button manualSaveButton;
        private CheckBox manualShowHintsCheckBox;
        private Button fifthButtonA;
        private Button fifthButtonB;
        private Button fifthButtonC;
        private Button fifthButtonD;
        private Label manualFooterLabel;
        private BindingNavigator navigator2;
        private ToolStripLabel filterLabel;
        private ToolStripProgressBar manualProgressBar;
        private ToolStripButton manualFirstButton;
        private ToolStripButton firstButton2;
        private ToolStripButton manualNextButton;
        private ToolStripSeparator manualSeparatorOne;
        private ToolStripTextBox manualPageTextBox;
        private ToolStripSeparator manualSeparatorTwo;
        private ToolStripButton manualLastButton;
        private ToolStripButton lastButton2;
        private ToolStripButton exportButton3;
        private ToolStripSeparator manualSeparatorThree;
        private ToolStripSeparator manualSeparatorFour;
        private ToolStripLabel manualTotalLabel;
        private ToolStripSeparator manualSeparatorFive;
        private ToolStripTextBox manualSearchTextBox;
        private Panel FooterPanel2;
        private RichTextBox outputBox3;
        private Panel footerPanel4;
        private ComboBox ModeCombo2;
        private Label manualLevelLabel;
        private CheckBox includeHeadersBox;
        private Panel footerPanel3;
        private CheckBox manualWrapCheckBox;
        private CheckBox manualNumberingCheckBox;
        private CheckBox manualBoldCheckBox;
        /// <summary>
        /// SplitterDistance must lie between Panel1MinSize and Width minus SplitterWidth minus
        /// Panel2MinSize. With a width of 200, a splitter of 4 and minimums of 25, that range is 25
        /// to 171, and values outside it throw.
        /// </summary>
        private SplitContainer mainSplitter;
        private DataGridView dataGrid;
        private TabControl detailTabs;
        private TabPage secondaryTab;
        private SplitContainer secondarySplitter;
        private GroupBox secondaryGroup;
        private SplitContainer tertiarySplitter;
        private Label pathLabel;
        private TextBox keyTextBox;
        private ListView detailsList;
        /// <summary>
        /// PropertyGrid shows the browsable public properties of SelectedObject through
        /// TypeDescriptor. Edits made in the grid go straight to that object's property setters.
        /// </summary>
        private PropertyGrid propertyGrid;
        private TabPage detailsTab2;
        private SplitContainer tertiaryContentSplitter;
        private GroupBox tertiaryGroup;
        private ListView propertyList;
        private RichTextBox infoRichText;
        private TabPage detailTab;
        private SplitContainer quaternarySplitter;
        private GroupBox quaternaryGroup;
        private ListView qualifierList;
        private SplitContainer quinarySplitter;
        private SplitContainer senarySplitter;
        private GroupBox senaryGroup;
        private ListView senaryListView;
        private GroupBox septenaryGroup;
        private ListView septenaryListView;
        private RichTextBox septenaryText;
        private GroupBox detailGroup;
        private SplitContainer octonarySplitter;
        private Label countLabel4;
        private TextBox detailTextBox;
        private Label nonaryLabel;
        private TextBox nonaryTextBox;
        private ListView classList;
        private GroupBox detailsGroup;
        /// <summary>
        /// Each node added to a TreeView triggers a repaint. Wrapping bulk additions in BeginUpdate
        /// and EndUpdate defers drawing until EndUpdate.
        /// </summary>
        private TreeView classTree;
        private TextBox hostBox;
        private GroupBox navigationGroup;
        private TextBox navigationPathTextBox;
        private ContextMenuStrip treeContextMenu;
        private Panel contentPanel;
        private PictureBox logoPicture;
        private Button connectButton;
        private Button navigationForwardButton;
        private CheckBox navigationShowHiddenCheckBox;
        private Button navigationUpButton;
        private Button navigationRefreshButton;
        private Button navigationHomeButton;
        private Button navigationOpenButton;
        private Label navigationStatusLabel;
        /// <summary>
        /// Each of the four BindingNavigators has its own position and count. Grids paged by
        /// different navigators keep separate current rows.
        /// </summary>
        private BindingNavigator footerNavigator;
        private ToolStripLabel footerPositionLabel;
        private ToolStripProgressBar footerProgressBar;
        private ToolStripButton footerFirstButton;
        private ToolStripButton footerPrevButton;
        private ToolStripButton footerNextButton;
        private ToolStripSeparator footerSeparatorOne;
        private ToolStripTextBox footerPageTextBox;
        private ToolStripSeparator footerSeparatorTwo;
        private ToolStripButton footerLastButton;
        private ToolStripButton footerAddButton;
        private ToolStripButton footerDeleteButton;
        private ToolStripSeparator footerSeparatorThree;
        private ToolStripSeparator footerSeparatorFour;
        private ToolStripLabel footerTotalLabel;
        private ToolStripSeparator footerSeparatorFive;
        private ToolStripTextBox footerSearchTextBox;
        private ToolStripButton footerExportButton;
        private TextBox breadcrumbBox;
        private Button actionButton;
        private RichTextBox contentRichText;
        private Label commentLabel;
        private PictureBox footerIconBox;
        private Button saveButton;
        private ListView historyList;
        private ConnectionSettings2 SecondarySearchBox;
        private Label errorLabel;
        private Label countLabel3;
        private Label filterStatusLabel;
        private RadioButton ascendingRadio;
        private RadioButton descendingRadio;
        private Label HintLabel2;
        private ConnectionSettings2 methodField;
        private Label filterHeadingLabel;
        private Label filterDetailLabel;
        private Label filterNoteLabel;
        private Label filterFooterLabel;
        private ListView filterListView;
        private Panel filterBodyPanel;
        private PictureBox filterIconBox;
        private ConnectionSettings2 quinaryFilter;
        private ListView filterResultsListView;
        private RadioButton filterAllRadio;
        private RadioButton filterActiveRadio;
        private RadioButton filterInactiveRadio;
        private GroupBox filterOptionsGroup;
        private Label filterOptionsLabel;
        private ComboBox domainCombo;
        private TextBox filterOptionsTextBox;
        private Panel filterOptionsPanel;
        private RadioButton filterOptionsRadio;
        private Label filterOptionsHintLabel;
        private Label filterOptionsCaptionLabel;
        private Label busyLabel;
        private Label filterOptionsStatusLabel;
        private ComboBox filterOptionsDropDown;
        private Label filterOptionsValueLabel;
        private Label filterOptionsTitleLabel;
        private RadioButton filterOptionsFirstRadio;
        private RadioButton darkThemeRadio;
        private CheckBox filterOptionsCheckBox;
        private CheckBox filterOptionsOtherCheckBox;
        private Label hintLabel;
        private ToolStripMenuItem optionsMenuItem;

        /// <summary>
        /// Returns an HRESULT, 0 on success. LPStruct passes the Guid by reference as
        /// REFKNOWNFOLDERID, and IntPtr.Zero as token means the current user. path receives a
        /// CoTaskMemAlloc Unicode string, read with Marshal.PtrToStringUni. It must be freed with
        /// Marshal.FreeCoTaskMem whether or not the call succeeds.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetKnownFolderPath")]
        public static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid folderId, uint flags, IntPtr token, out IntPtr path);

        /// <summary>
        /// Turns off WOW64 file system redirection for the calling thread only, so a 32-bit process
        /// reaches the native System32 instead of SysWOW64. oldValue receives an opaque token for
        /// the matching revert call. SetLastError lets Marshal.GetLastWin32Error report why a false
        /// return happened.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "Wow64DisableWow64FsRedirection", SetLastError = true)]
        public static extern bool Wow64DisableWow64FsRedirection(ref IntPtr oldValue);

        /// <summary>
        /// Restores redirection using the token from the matching disable call. It must run on the
        /// same thread, and placing it in a finally block keeps an exception from leaving
        /// redirection off for the rest of that thread.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "Wow64RevertWow64FsRedirection", SetLastError = true)]
        public static extern bool Wow64RevertWow64FsRedirection(IntPtr oldValue);

        /// <summary>
        /// CharSet.Auto resolves to the Unicode ShellExecuteExW on current Windows, so the
        /// structure must marshal its strings as Unicode. Its native size field must equal
        /// Marshal.SizeOf of the structure. The struct is passed by ref because the function writes
        /// results back, including a process handle when mask flags request one, which the caller
        /// then closes.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "ShellExecuteEx", CharSet = CharSet.Auto)]
        private static extern bool ShellExecuteEx(ref ShellExecuteInfo executeInfo);

        /// <summary>
        /// Converts a self-relative binary security descriptor into SDDL text. requestedRevision
        /// must be SDDL_REVISION_1, value 1, and the information flags choose owner, group, DACL or
        /// SACL, so owner plus DACL yields text of the form "O:...D:...". The output is LocalAlloc
        /// memory that the caller frees with LocalFree or Marshal.FreeHGlobal. Its length counts
        /// characters, including the terminating null.
        /// </summary>
        [DllImport("Advapi32.dll", EntryPoint = "ConvertSecurityDescriptorToStringSecurityDescriptor", CharSet = CharSet.Auto, SetLastError = true)]
        protected static extern bool ConvertSecurityDescriptorToStringSecurityDescriptor([In] byte[] securityDescriptor, [In] int requestedRevision, [In] SecurityInformation securityInformation, out IntPtr stringSecurityDescriptor, out int stringSecurityDescriptorLength);

        /// <summary>
        /// Adds or removes one window message in the process-wide User Interface Privilege
        /// Isolation filter. This lets lower-integrity processes send that message to this
        /// process's windows when it runs elevated. The flag is 1 to add (MSGFLT_ADD) or 2 to
        /// remove (MSGFLT_REMOVE).
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ChangeWindowMessageFilter", SetLastError = true)]
        private static extern bool ChangeWindowMessageFilter(uint message, uint flag);

        /// <summary>
        /// Returns a pseudo-handle with value -1 that always refers to the calling process. It
        /// carries full access, needs no CloseHandle and means nothing to other processes.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetCurrentProcess", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr GetCurrentProcess();

        /// <summary>
        /// Sets the working-set minimum and maximum in bytes, which requires PROCESS_SET_QUOTA
        /// access, as the GetCurrentProcess pseudo-handle has. Passing -1 for both trims as many
        /// pages as possible from the working set. Those pages fault back in when touched, so
        /// reported memory drops without freeing any data.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "SetProcessWorkingSetSize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr process, int minimumWorkingSetSize, int maximumWorkingSetSize);
    }
}
