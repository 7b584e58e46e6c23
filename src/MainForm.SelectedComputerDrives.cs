/*
 * Starts a background load of drive rows for one computer into a grid. LoadData does not start a
 * new load while a cancellation source exists. Otherwise it checks the computer name and resets
 * controls and status. It then fills a DriveQueryState with the name, a filter, empty raw-data
 * slots, a new typed DataTable, the target grid and WMI enumeration options. FillDriveTable runs
 * on a task tied to a new cancellation token, and ConfigureGrid is chained after it through
 * ContinueOnSuccess.
 */
namespace App;

using System;
using System.Data;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

public sealed partial class MainForm : System.Windows.Forms.Form
{
    private void LoadData()
    {
        var query = new DriveQueryState();
        query.Owner = this;

        // A non-null cancellationSource means a load is in progress, and this method never clears
        // it, so it blocks a second task. The info label is updated through Invoke, which runs the
        // call on the label's UI thread.
        if (cancellationSource != null)
        {
            messageLabel.Invoke(SingletonHolder142.Callback ?? new Action(ShowInfoLabel03));
            return;
        }

        // An empty name stops here, before any control, status or progress display is changed, so
        // the form is left as it was.
        var servername = GetComputerNameOrIP(ResourceStrings.GetKey(103134));
        if (servername == "")
        {
            MessageBox.Show(ResourceStrings.GetKey(107490));
            return;
        }

        Busy.SetHeaderVisible(Constants.GetResourceId(34056) != 0);
        SelfHolder08.Apply(pageSelector, Constants.GetResourceId(34060) != 0);
        SelfHolder08.Apply(browseButton4, Constants.GetResourceId(34064) != 0);
        SelfHolder08.Apply(filterPanel2, Constants.GetResourceId(34068) != 0);
        SelfHolder08.Apply(filterPanel3, Constants.GetResourceId(34072) != 0);
        SelfHolder08.Apply(footerPanel4, Constants.GetResourceId(34076) != 0);
        SelfHolder08.Apply(footerPanel3, Constants.GetResourceId(34080) != 0);

        query.TotalCount = Constants.GetResourceId(34084);
        query.RowCount = Constants.GetResourceId(34088);
        query.ComputerName = serverBox.Text;
        var username = queryBox.Text;
        query.UserName = ExplorerSlot114.Get(ResourceStrings.GetKey(99114), username);
        query.Scope8 = JsonLedger.Get();
        query.DriveType = (uint)Constants.GetResourceId(34092);
        query.Icon = IconBitmapHolder.Icon;
        query.DisplayName = "";

        // Each raw-data slot starts as an empty string rather than null. The array length and
        // every index come from Constants.
        var rawData = new string[Constants.GetResourceId(34096)];
        rawData[Constants.GetResourceId(34100)] = "";
        rawData[Constants.GetResourceId(34104)] = "";
        rawData[Constants.GetResourceId(34108)] = "";
        rawData[Constants.GetResourceId(34112)] = "";
        rawData[Constants.GetResourceId(34116)] = "";
        rawData[Constants.GetResourceId(34120)] = "";
        rawData[Constants.GetResourceId(34124)] = "";
        rawData[Constants.GetResourceId(34128)] = "";
        rawData[Constants.GetResourceId(34132)] = "";
        rawData[Constants.GetResourceId(34136)] = "";
        rawData[Constants.GetResourceId(34140)] = "";
        rawData[Constants.GetResourceId(34144)] = "";
        rawData[Constants.GetResourceId(34148)] = "";
        query.RawData = rawData;

        query.Capacity = Constants.GetResourceId(34152);
        query.LastCapacity = Constants.GetResourceId(34156);
        query.SizeText = "";
        query.SizeUnit = (uint)Constants.GetResourceId(34160);

        // The filter's last two arguments come from one of two control pairs. When browseButton4
        // shows the matching resource text, the two label texts are used; otherwise the two text
        // boxes are used. The checked servername goes into the filter, while ComputerName keeps
        // the raw serverBox text.
        var useLabels = browseButton4.Text == ResourceStrings.GetKey(95270);
        var a = useLabels ? primaryLabel.Text : fileBox.Text;
        var b = useLabels ? emptyHostLabel.Text : endDateBox.Text;
        query.QueryFilter = string.Format(ResourceStrings.GetKey(107563), servername, a, b);

        // A new DataTable is built on each load, so rows from an earlier run are not reused.
        // Values added later must match these column types, some of which are resolved at run time
        // from a resource name or a type handle.
        query.ResultTable = new DataTable();
        var columns = query.ResultTable.Columns;
        columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
        columns.Add(ResourceStrings.GetKey(3070), typeof(Bitmap));
        columns.Add(ResourceStrings.GetKey(71220), typeof(string));
        columns.Add(ResourceStrings.GetKey(108161), typeof(string));
        columns.Add(ResourceStrings.GetKey(108178), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
        columns.Add(ResourceStrings.GetKey(108195), typeof(string));
        columns.Add(ResourceStrings.GetKey(42477), typeof(string));
        columns.Add(ResourceStrings.GetKey(50918), typeof(string));
        columns.Add(ResourceStrings.GetKey(108210), typeof(string));
        columns.Add(ResourceStrings.GetKey(10934), typeof(string));
        columns.Add(ResourceStrings.GetKey(14201), typeof(string));
        columns.Add(ResourceStrings.GetKey(108223), typeof(uint));
        columns.Add(ResourceStrings.GetKey(108242), typeof(string));
        columns.Add(ResourceStrings.GetKey(108263), typeof(string));
        columns.Add(ResourceStrings.GetKey(108284), typeof(uint));
        columns.Add(ResourceStrings.GetKey(108307), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
        columns.Add(ResourceStrings.GetKey(108334), typeof(string));
        columns.Add(ResourceStrings.GetKey(108363), Type.GetTypeFromHandle(CimTypeMapping4.GetTypeHandle()));

        // Paging is reset with a new PageSource before the grid is attached, and FilterText2 is
        // cleared so an earlier filter does not carry into this load.
        Loader = new PageSource();
        Loader.RefreshPaging();
        ConfigureToolbar();
        query.Grid = resultsGrid3;
        SharedInstanceHolder014.Apply(InstanceHolder121.Apply(query.Grid));
        FilterText2 = "";
        query.Grid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(34164);
        ExecutionTimer.RestartTimer();
        SelfHolder08.Apply(loadButton, Constants.GetResourceId(34168) != 0);
        statusLabel3.Text = "";
        SetStatusText(ResourceStrings.GetKey(107229), ColorFactory.Get());
        Holder1132.Apply(messageLabel, ColorFactory.Get());
        messageLabel.Text = ResourceStrings.GetKey(103077);

        Progress.IsBusy = Constants.GetResourceId(34172) != 0;
        Progress.Timer = InstanceHolder55.Get();
        Progress.Enabled = Constants.GetResourceId(34176) != 0;
        Progress.Start(Constants.GetResourceId(34180));

        // The token is stored on the query and also passed to StartNew. If it is cancelled before
        // the task is scheduled, the task never runs FillDriveTable.
        cancellationSource = new CancellationTokenSource();
        query.CancelToken = cancellationSource.Token;
        var runner = new TaskRunner2();

        var options = new EnumerationOptions();
        PulseHolder.Apply(options, Constants.GetResourceId(34184) != 0);
        options.Rewindable = Constants.GetResourceId(34188) != 0;
        options.EnsureLocatable = Constants.GetResourceId(34192) != 0;
        query.Options = options;

        // LoadData returns right after scheduling, so the UI thread is not held by the fill, and
        // ConfigureGrid is attached to this task's completion.
        query.LoadTask = Task.Factory.StartNew<int>(new Func<int>(query.FillDriveTable), query.CancelToken);
        runner.ContinueOnSuccess<int>(query.LoadTask, new Action(query.ConfigureGrid));
    }
}
