/*
 * Runs a WMI query and shows its results in a grid. LoadRows opens a ManagementScope for the
 * connection's target path, runs FilterText as the query, and copies each returned object into
 * Table as a row of strings. BindResults is meant to run after LoadTask ends, since it reads the
 * task's status. It resets the busy controls and labels and, when the task succeeded, binds Table
 * to the grid and footer navigator, sorts it and sets the status text. ExportState4 is a plain
 * holder of fields with no behavior of its own.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Management.Automation;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class QueryState2
        {
            /// <summary>
            /// Runs the query and fills Table with one row per returned object. Returns 1 when
            /// cancellation is seen between objects and 0 otherwise; an exception from the query
            /// propagates to the caller.
            /// </summary>
            public int LoadRows()
            {
                try
                {
                    // The scope's connection options come from ParentNode.
                    ManagementScope scope = new ManagementScope(Connection.Target.Path, WinFormsExtensions.GetConnectionOptions(ParentNode));
                    ObjectQuery query = new ObjectQuery(FilterText);

                    ManagementObjectSearcher inst = new ManagementObjectSearcher(scope, query);
                    // With ReturnImmediately set and Rewindable cleared, objects are handed out as
                    // they arrive, and the result can be walked only once.
                    inst.Options.ReturnImmediately = true;
                    inst.Options.Rewindable = false;

                    int i = 0;
                    Host.dataGrid.DataSource = ComponentHolder051.Payload;

                    foreach (ManagementObject mgmtObj in inst.Get())
                    {
                        // Cancellation is checked only between objects, so a row already being
                        // filled is finished. Rows added before the check stay in Table.
                        if(CancelToken.IsCancellationRequested)
                        {
                            try
                            {
                                CancelToken.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException)
                            {
                                return 1;
                            }
                        }
                        DataRow row = Table.NewRow();

                        foreach (PropertyData o in mgmtObj.Properties)
                        {
                            // Columns come only from the first object's properties, since i is 0
                            // only for the first row. If the query returns no objects, Table gets
                            // no columns. A later property whose name has no column makes the row
                            // indexer throw.
                            if(i == 0)
                            {
                                // Adding a column by name alone gives it the string type, matching
                                // the string values written below.
                                Table.Columns.Add(o.Name);
                            }

                            // Null property values are stored as empty strings rather than left as
                            // DBNull.
                            if (o.Value == null)
                            {
                                row[o.Name] = string.Empty;
                            }
                            else
                            {
                                if(o.IsArray)
                                {
                                    // The array elements are joined with a semicolon, so an array
                                    // holding "a" and "b" becomes "a;b".
                                    row[o.Name] = string.Join(";", ((Array)o.Value).Cast<object>());
                                }
                                else
                                {
                                    row[o.Name] = o.Value.ToString();
                                }
                            }
                        }
                        Table.Rows.Add(row);
                        i++;
                    }
                }
                catch (Exception e)
                { throw; }
                return 0;
            }

            public void BindResults()
            {
                // Busy state, labels and refreshCancellation are reset whatever the task's
                // outcome.
                Host.SecondOption.isBusy = false;
                Host.SecondOption.Enabled = true;
                Host.detailLabel.Text = ResourceStrings.GetKey(32789);
                Host.detailLabel.ForeColor = Host.titleColor;
                Host.refreshCancellation = LoadPhases.Idle;
                // A LoadRows run that returned 1 after cancellation still counts as
                // RanToCompletion, so any rows it loaded are bound.
                if (LoadTask.Status == TaskStatus.RanToCompletion)
                {
                    Host.Bindings = new BindingSource();
                    Host.Bindings.DataSource = Table;
                    Grid.DataSource = Host.Bindings;
                    Host.footerNavigator.BindingSource = Host.Bindings;
                    // Index holds the grid's row count, which feeds the timing message and decides
                    // whether the grid is set up.
                    Index = Grid.Rows.Count;
                    Host.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(Index);
                    if (Index > 0)
                    {
                        Grid.Enabled = true;
                        Grid.RowTemplate.Height = 22;
                        Host.contentPanel.Enabled = false;
                        int first = 0;
                        // Every header is reset to the Control color, so only the sorted column
                        // keeps the highlight set below.
                        for (int count = Grid.ColumnCount, i = first; i < count; i += 1)
                        {
                            Grid.Columns[i].HeaderCell.Style.BackColor = SystemColors.Control;
                        }
                        // A default ascending sort on the first column is applied only when no
                        // sort exists yet.
                        bool flag = Grid.SortedColumn == null;
                        if (flag)
                        {
                            Grid.Sort(Grid.Columns[0], ListSortDirection.Ascending);
                        }
                        if (Grid.SortedColumn != null)
                        {
                            Grid.SortedColumn.HeaderCell.Style.BackColor = Color.LightSteelBlue;
                        }
                        Grid.AutoResizeRows();
                        Host.SortColumn = Grid.SortedColumn.Name;
                        Host.SelectCell(Grid, new Point(0, 0));
                    }
                }
                // A faulted task shows its innermost exception's message in red. Cancelled and
                // completed tasks get the standard status text.
                if (LoadTask.IsFaulted)
                {
                    Host.SetStatusText(LoadTask.Exception.GetBaseException().Message, Color.Red);
                }
                else
                {
                    Host.SetStatusText(ResourceStrings.GetKey(29012), SystemColors.ControlText);
                }
            }
        }

        private sealed partial class ExportState4
        {
            public int RowCount;

            public string Filter;
            public System.Threading.CancellationToken CancelToken;
            
            public ScanSession Source;
            /// <summary>
            /// Declared as Task&lt;int&gt;, the same shape as LoadRows' 0 or 1 result.
            /// </summary>
            public System.Threading.Tasks.Task<int> LoadTask;

            public MainForm Owner;

            public string ColumnName;
        }
    }
}
