/*
 * Reads the drive inventory of one chosen computer into a paged grid. The method first resolves
 * the computer through a WMI query, by exact name or by a match on the server. It then builds an
 * empty result table and resets the grid, toolbar, status and progress controls. Finally it reads
 * the drives on a background task. A single DriveScanState object carries the connection details,
 * query strings, table, grid, enumeration options and cancellation token from this UI code to the
 * task, and LoadPages runs only after RefreshDrives succeeds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Management;
using System.DirectoryServices.AccountManagement;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Any failed lookup or empty result returns before the UI is reset, so the previous grid
        /// contents stay in place.
        /// </summary>
        private void LoadInventory()
        {
            DriveScanState state = new DriveScanState();
            state.Owner = this;

            // When searchMode is 0 no host is used, so the method stops before touching any state
            // or control.
            string host = searchMode != 0 ? hostName : "";

            if (host == "")
            {
                return;
            }

            state.RowCount = Constants.GetResourceId(34276);
            state.RowCount2 = Constants.GetResourceId(34280);
            state.MachineName = serverBox.Text;
            string wmiNamespace = queryBox.Text;
            // The query box text is appended to a fixed prefix, and the result is passed as the
            // second argument of QueryWmi together with MachineName.
            state.UserName = ResourceStrings.GetKey(99114) + wmiNamespace;
            state.Scope4 = JsonLedger.Create();
            state.DriveType = (uint)Constants.GetResourceId(34284);
            state.DriveIcon = IconBitmapHolder.Icon;
            state.DisplayName = "";

            // Every slot that is set receives an empty string, but the array size and indices come
            // from resource ids and are not checked here.
            string[] aliases = new string[Constants.GetResourceId(34288)];
            aliases[Constants.GetResourceId(34292)] = "";
            aliases[Constants.GetResourceId(34296)] = "";
            aliases[Constants.GetResourceId(34300)] = "";
            aliases[Constants.GetResourceId(34304)] = "";
            aliases[Constants.GetResourceId(34308)] = "";
            aliases[Constants.GetResourceId(34312)] = "";
            aliases[Constants.GetResourceId(34316)] = "";
            aliases[Constants.GetResourceId(34320)] = "";
            aliases[Constants.GetResourceId(34324)] = "";
            aliases[Constants.GetResourceId(34328)] = "";
            aliases[Constants.GetResourceId(34332)] = "";
            aliases[Constants.GetResourceId(34336)] = "";
            aliases[Constants.GetResourceId(34340)] = "";
            state.Aliases = aliases;

            state.FreeSpace = Constants.GetResourceId(34344);
            state.LastFreeSpace = Constants.GetResourceId(34348);

            // The chosen text is only appended to the final query at the ClassName assignment
            // after the lookup.
            string filterValue = browseButton4.Text == ResourceStrings.GetKey(95270) ? primaryLabel.Text : fileBox.Text;

            string computerName = "";
            state.FileSystem = "";
            state.ClassName = "";

            //Resolve the target machine either by its exact name or by a match on the server.
            if (exactMatchRadio.Checked)
            {
                // This pre-query ClassName is replaced once a computer name is found.
                state.ClassName = ResourceStrings.GetKey(109412) + host;
                try
                {
                    state.FileSystem = host;
                    ManagementObjectCollection results = LicenseManager.QueryWmi(state.MachineName, state.UserName, state.ClassName, Constants.GetResourceId(34352) != 0);

                    // If there are several results, each one overwrites computerName, so the last
                    // one wins. If there are none, computerName stays empty and the check below
                    // stops the load.
                    foreach (ManagementObject item in results)
                    {
                        item.Get();
                        computerName = item[ResourceStrings.GetKey(98675)].ToString();
                    }
                }
                catch (Exception ex)
                {
                    // The full exception text is shown, and the load is abandoned before any grid
                    // or progress change.
                    MessageBox.Show(ResourceStrings.GetKey(109704) + ex.ToString());
                    return;
                }
            }
            else if (prefixMatchRadio.Checked)
            {
                // In this mode computerName is the non-empty host itself, so the empty-name check
                // below cannot trip. FileSystem comes from a nested object of the last result.
                computerName = host;
                string matchQuery = ResourceStrings.GetKey(109761) + computerName;
                try
                {
                    ManagementObjectCollection results = LicenseManager.QueryWmi(state.MachineName, state.UserName, matchQuery, Constants.GetResourceId(34356) != 0);

                    foreach (ManagementObject item in results)
                    {
                        ManagementBaseObject target = (ManagementBaseObject)item[ResourceStrings.GetKey(109127)];
                        state.FileSystem = target[ResourceStrings.GetKey(100549)].ToString();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ResourceStrings.GetKey(110093) + ex.ToString());
                    return;
                }
            }

            // This check trips when the exact lookup returned nothing or neither radio button is
            // checked.
            if (computerName == "")
            {
                MessageBox.Show(ResourceStrings.GetKey(110154));
                return;
            }

            // The final query joins the resolved computer name and the filter value chosen above.
            state.ClassName = ResourceStrings.GetKey(110207) + computerName + ResourceStrings.GetKey(111037) + filterValue;

            // A new table is built on each load, so rows from an earlier host are never mixed in.
            // It has sixteen typed columns, three of which get their types at run time.
            state.PageTable = new DataTable();
            state.PageTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(3070), typeof(Bitmap));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(71220), typeof(string));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(108161), typeof(string));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(108178), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(108195), typeof(string));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(108210), typeof(string));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(10934), typeof(string));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(14201), typeof(string));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(108223), typeof(uint));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(108242), typeof(string));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(108263), typeof(string));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(108284), typeof(uint));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(108307), Type.GetTypeFromHandle(NumberTypeInfo.GetTypeHandle()));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(108334), typeof(string));
            state.PageTable.Columns.Add(ResourceStrings.GetKey(108363), Type.GetTypeFromHandle(CimTypeMapping4.GetTypeHandle()));

            // Paging is reset on a fresh source before the toolbar is reconfigured.
            Loader = new PageSource();
            Loader.RefreshPaging();
            ConfigureToolbar();

            state.PageGrid = resultsGrid3;
            SharedInstanceHolder014.Invoke(InstanceHolder121.Invoke(state.PageGrid));
            FilterText2 = "";
            state.PageGrid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(34360);

            // The timer restarts here, so it measures only the background read and not the WMI
            // name lookup.
            ExecutionTimer.RestartTimer();
            loadButton.Enabled = Constants.GetResourceId(34364) != 0;
            statusLabel3.Text = "";
            SetStatusText(ResourceStrings.GetKey(111044), ColorFactory.Create());
            Holder1132.Invoke(messageLabel, ColorFactory.Create());
            messageLabel.Text = ResourceStrings.GetKey(103077);

            Progress.IsBusy = Constants.GetResourceId(34368) != 0;
            Progress.StartedAt = InstanceHolder55.Create();
            ControlEnabler.Invoke(Progress, Constants.GetResourceId(34372) != 0);
            Progress.Start(Constants.GetResourceId(34376));

            // Each load gets its own token source. The token is kept in state so that StartNew and
            // RefreshDrives observe the same cancellation.
            cancellationSource = new CancellationTokenSource();
            state.CancelToken = cancellationSource.Token;

            TaskRunner2 runner = new TaskRunner2();

            // These options are configured here and handed to the background task through state.
            EnumerationOptions options = new EnumerationOptions();
            PulseHolder.Invoke(options, Constants.GetResourceId(34380) != 0);
            options.Rewindable = Constants.GetResourceId(34384) != 0;
            options.EnsureLocatable = Constants.GetResourceId(34388) != 0;
            state.EnumOptions = options;

            //The drives are read in the background; the pages are filled once that succeeds.
            state.LoadTask = Task.Factory.StartNew<int>(new Func<int>(state.RefreshDrives), state.CancelToken);
            // LoadTask must already be assigned, because the continuation attaches to that task.
            runner.ContinueOnSuccess<int>(state.LoadTask, new Action(state.LoadPages));
        }
    }
}
