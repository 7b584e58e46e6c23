/*
 * Loads WMI query results into a DataTable and then applies the outcome to the main form's grid
 * and controls. LoadRows runs the query through LicenseManager.QueryWmi, checks the cancellation
 * token before and during enumeration, copies two properties of each returned object plus a
 * running number into PageData, and returns a status code. ApplyResult reads that code from
 * LoadTask.Result and either shows a message, reinitialises controls, or binds PageData to the
 * grid and restyles it. Calling ApplyResult before LoadTask finishes blocks the caller on Result.
 * GridLoadState groups the query text, filter, table, grid, token, task and owning form of a load.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class LoadRequest
        {
            /// <summary>
            /// Returns one of several resource-derived codes: one for cancellation before
            /// enumeration, one for a null result, one for cancellation during the loop, and a
            /// final one. An exception reaches that same final return after its message box, and
            /// rows added before a mid-loop cancellation stay in PageData.
            /// </summary>
            public int LoadRows()
            {
                try
                {
                    // Filter, ClassName and QueryText set on this request drive the query; the
                    // last argument is a flag taken from whether a resource id is nonzero.
                    ManagementObjectCollection results = LicenseManager.QueryWmi(Filter, ClassName, QueryText,
                        Constants.GetResourceId(104856) != 0);

                    // Throwing and catching at once turns the token's cancelled state into a
                    // returned code, so no OperationCanceledException leaves this method.
                    if (CancelToken.IsCancellationRequested)
                    {
                        try
                        {
                            CancelToken.ThrowIfCancellationRequested();
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(104860);
                        }
                    }

                    // Returning here leaves RowCount unchanged from its previous value.
                    if (results == null)
                        return Constants.GetResourceId(104864);

                    // This is the query's object count, not the number of rows added; ApplyResult
                    // later overwrites it with the grid's row count.
                    RowCount = results.Count;

                    foreach (ManagementObject item in results)
                    {
                        // Checked once per object, so a cancel request stops the copy between rows
                        // rather than before the first one only.
                        if (CancelToken.IsCancellationRequested)
                        {
                            try
                            {
                                CancelToken.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException)
                            {
                                return Constants.GetResourceId(104868);
                            }
                        }

                        DataRow row = PageData.NewRow();
                        // PageIndex is advanced by a resource-defined step before formatting, so
                        // numbering continues from whatever PageIndex held before this call.
                        row[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774),
                            PageIndex += Constants.GetResourceId(104872));
                        // The same key names both the WMI property read and the table column, so
                        // PageData must already have a column of that name or the indexer throws
                        // and the catch below handles it.
                        row[ResourceStrings.GetKey(108161)] = item[ResourceStrings.GetKey(108161)];
                        row[ResourceStrings.GetKey(102743)] = item[ResourceStrings.GetKey(102743)];
                        PageData.Rows.Add(row);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as a WMI error or a missing column, is shown with its
                    // message and then falls through to the final return code.
                    MessageBox.Show(ResourceStrings.GetKey(416657) + ex.Message);
                }

                return Constants.GetResourceId(104876);
            }

            /// <summary>
            /// Only the branch that binds PageData, or a result matching none of the checked codes,
            /// reaches SetStatusText at the end; the message branch and the reinitialise branch
            /// return early.
            /// </summary>
            public void ApplyResult()
            {
                Host.Progress.AutoSizeEnabled = Constants.GetResourceId(104880) != 0;
                Host.Progress.Enabled = Constants.GetResourceId(104884) != 0;

                if (!Host.cancellationSource.IsCancellationRequested)
                {
                    if (LoadTask.Result == Constants.GetResourceId(104888))
                    {
                        var update = new StatusUpdate();
                        update.State = this;
                        // The form's cancellation source is replaced with Holder44.TokenSource
                        // here and again on the general path below.
                        Host.cancellationSource = Holder44.TokenSource;
                        // The formatted message that includes Filter is used only when the current
                        // UI culture name equals a specific resource string; every other culture
                        // gets a fixed message.
                        update.Message =
                            string.Equals(CultureInfo.CurrentUICulture.Name, ResourceStrings.GetKey(404465))
                                ? string.Format(ResourceStrings.GetKey(404692), Filter)
                                : ResourceStrings.GetKey(404472);
                        // Invoke runs PublishStatus on the label's UI thread; StatusUpdate carries
                        // this request and the message into that parameterless call.
                        Host.messageLabel.Invoke(new Action(update.PublishStatus));
                        Host.pageSelector.Enabled = Constants.GetResourceId(104892) != 0;
                        Host.loadButton.Enabled = Constants.GetResourceId(104896) != 0;
                        Host.filterPanel3.Enabled = Constants.GetResourceId(104900) != 0;
                        Host.footerPanel4.Enabled = Constants.GetResourceId(104904) != 0;
                        return;
                    }
                }

                Host.cancellationSource = Holder44.TokenSource;

                // The label is cleared only when it still shows one particular resource message;
                // other text is kept.
                if (Host.messageLabel.Text == ResourceStrings.GetKey(192616))
                    Host.messageLabel.Text = "";

                if (LoadTask.Result == Constants.GetResourceId(104908))
                {
                    Host.InitializeControls2();
                    return;
                }

                if (LoadTask.Result == Constants.GetResourceId(104912))
                {
                    Host.messageLabel.Text = "";
                    Host.Bindings = new BindingSource();
                    Host.Bindings.DataSource = PageData;
                    Grid.DataSource = Host.Bindings;
                    Host.navigator2.BindingSource = Host.Bindings;
                    // After binding, RowCount takes the grid's row count, which can differ from
                    // the WMI count stored by LoadRows.
                    RowCount = Grid.Rows.Count;
                    Host.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(RowCount);

                    // Styling, sorting and column setup run only above this threshold; otherwise
                    // only the control states set after this block change.
                    if (RowCount > Constants.GetResourceId(104916))
                    {
                        Grid.Enabled = Constants.GetResourceId(104920) != 0;
                        Grid.RowTemplate.Height = Constants.GetResourceId(104924);
                        Host.FilterPanel.Enabled = Constants.GetResourceId(104928) != 0;
                        Host.FooterPanel2.Enabled = Constants.GetResourceId(104932) != 0;
                        Host.GridPanel.Enabled = Constants.GetResourceId(104936) != 0;
                        Host.footerPanel.Enabled = Constants.GetResourceId(104940) != 0;

                        // The recolouring loop starts at one of two indexes, chosen by the value
                        // type name of a column picked by resource id.
                        int firstColumn =
                            Grid.Columns[Constants.GetResourceId(104944)].ValueType.Name ==
                            ResourceStrings.GetKey(3070)
                                ? Constants.GetResourceId(104952)
                                : Constants.GetResourceId(104948);

                        // Resetting these header colours first clears an earlier highlight on the
                        // visited columns before the sorted column is coloured below.
                        for (int count = Grid.ColumnCount, index = firstColumn;
                             index < count;
                             index += Constants.GetResourceId(104956))
                            Grid.Columns[index].HeaderCell.Style.BackColor = SystemColors.Control;

                        // The flag is taken from one of two resource ids depending on whether the
                        // grid already has a sorted column; when false, the grid is sorted on the
                        // column named by the same key as the WMI property.
                        bool hasSortedColumn = (Grid.SortedColumn != null
                            ? Constants.GetResourceId(104964)
                            : Constants.GetResourceId(104960)) != 0;
                        if (!hasSortedColumn)
                            Grid.Sort(Grid.Columns[ResourceStrings.GetKey(108161)],
                                (System.ComponentModel.ListSortDirection)Constants.GetResourceId(104968));

                        // Checked again because the default sort above may not have run.
                        if (Grid.SortedColumn != null)
                            Grid.SortedColumn.HeaderCell.Style.BackColor = Color.LightSteelBlue;

                        Host.loadButton.Enabled = Constants.GetResourceId(104972) != 0;
                        // Set whether or not the default sort ran.
                        Host.SortColumn = ResourceStrings.GetKey(108161);
                        // This is the column that LoadRows fills with the running number.
                        Grid.Columns[ResourceStrings.GetKey(6583)].Visible = Constants.GetResourceId(104976) != 0;

                        DataGridViewColumn column = Grid.Columns[ResourceStrings.GetKey(108161)];
                        column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(104980);
                        column = Grid.Columns[ResourceStrings.GetKey(102743)];
                        column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(104984);

                        // Calls the click handler directly with a resource-defined cell, so its
                        // effects apply right after loading without user input.
                        Host.HandleCellClick(Grid,
                            new DataGridViewCellEventArgs(Constants.GetResourceId(104988),
                                Constants.GetResourceId(104992)));
                    }

                    // These run for every successful bind; the loadButton value here overrides the
                    // one set inside the block above.
                    Host.loadButton.Enabled = Constants.GetResourceId(104996) != 0;
                    Host.browseButton2.Enabled = Constants.GetResourceId(105000) != 0;
                    Host.pageSelector.Enabled = Constants.GetResourceId(105004) != 0;
                    Host.filterPanel3.Enabled = Constants.GetResourceId(105008) != 0;
                    Host.footerPanel4.Enabled = Constants.GetResourceId(105012) != 0;
                }

                Host.SetStatusText(ResourceStrings.GetKey(29012), Color.Black);
            }

            /// <summary>
            /// Lets a parameterless delegate passed to Invoke reach both the request's host form
            /// and the message text.
            /// </summary>
            private sealed class StatusUpdate
            {
                public LoadRequest State;
                public string Message;

                public void PublishStatus()
                {
                    State.Host.messageLabel.ForeColor = Color.Red;
                    State.Host.messageLabel.Text = Message;
                }
            }
        }

        private sealed partial class GridLoadState
        {
            public string Name;
            public int RowCount;
            public int RowCount2;
            public string DriveTypeName;
            public double SizeGb;
            public string FilterText;
            public string WmiQuery;
            public string WmiClassPath;
            public uint StatusCode;
            public uint SectorSize;
            public Bitmap StatusIcon;
            public string Label;
            public string[] Fields;
            public DataTable ResultTable;
            public DataGridView ResultGrid;
            public CancellationToken CancelToken;
            public EnumerationOptions Options;
            /// <summary>
            /// Typed Task&lt;int&gt; so the load's status code can be read from Result once the
            /// task completes.
            /// </summary>
            public Task<int> LoadTask;
            public MainForm Owner;
        }
    }
}
