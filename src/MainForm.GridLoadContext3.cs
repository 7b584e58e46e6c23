/*
 * Fills the main form's result grid after a load task and sets the nearby controls to match the
 * outcome. PopulateGrid compares HashRing's reading of Task against resource constants to choose a
 * path. One path posts a formatted message to HintLabel2 through a StatusCallbackContext. The
 * other binds Table to the grid through a new Bindings object, counts the rows and, above a row
 * threshold, enables panels, updates rows, sorts and sizes columns and replays a cell click. Both
 * paths finish by resetting the status text.
 */
namespace App
{
    using System;
    using System.Windows.Forms;
    using System.Data;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Text;
    using System.Linq;
    using System.DirectoryServices.AccountManagement;
    using System.Management;
    using System.Net.NetworkInformation;
    using DataTable = System.Data.DataTable;
    
    public sealed partial class MainForm : Form
    {
        private sealed partial class GridLoadContext3
        {
            /// <summary>
            /// Reads Form, Task, Table and Grid, so all four must be set before the call. It writes
            /// Form.cancellationSource, Form.Bindings, Form.SortColumn and this.Count.
            /// </summary>
            public void PopulateGrid()
            {
                LoginForm.Invoke(this.Form.progressBar, Constants.GetResourceId(109428));
                ControlVisibility.Invoke(this.Form.progressBar, (Constants.GetResourceId(109432) != 0));
                this.Form.DenaryOption.IncludeSubfolders = (Constants.GetResourceId(109436) != 0);
                ControlEnabler.Invoke(this.Form.DenaryOption, (Constants.GetResourceId(109440) != 0));
                // Assigned before the branch, so every path leaves the form holding Holder44's
                // token source.
                this.Form.cancellationSource = Holder44.TokenSource;
                if ((HashRing.Invoke(this.Task) == Constants.GetResourceId(109444)))
                {
                    GridLoadContext3.StatusCallbackContext callback;
                    // The message is formatted here and stored on the context object, because
                    // ShowMessage takes no parameters and can only read fields.
                    callback = new MainForm.GridLoadContext3.StatusCallbackContext();
                    callback.context = this;
                    callback.message = SingletonHolder65.Call((ResourceStrings.GetKey(421333)), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(109448)));
                    // Only a delegate to ShowMessage is handed over, so context and message must
                    // be filled in before this line.
                    Holder18.Invoke(this.Form.HintLabel2, new Action(callback.ShowMessage));
                    this.Form.SetStatusText((ResourceStrings.GetKey(29012)), Captions.Call());
                }
                else
                {
                    // A second task reading clears the hint and sets both buttons, then falls
                    // through into the same binding steps as every other non-first case.
                    if ((HashRing.Invoke(this.Task) == Constants.GetResourceId(109452)))
                    {
                        ControlTextSetter.Invoke(this.Form.HintLabel2, "");
                        SelfHolder08.Invoke(this.Form.loadButton, (Constants.GetResourceId(109456) != 0));
                        SelfHolder08.Invoke(this.Form.browseButton2, (Constants.GetResourceId(109460) != 0));
                    }
                    // A new Bindings object is made on each call and shared by the grid and
                    // logNavigator, so both follow one binding over Table.
                    this.Form.Bindings = DataTableFactory.Call();
                    DataSourceBinder.Invoke(this.Form.Bindings, this.Table);
                    GridDataSourceSetter.Invoke(this.Grid, this.Form.Bindings);
                    SelfHolder512.Invoke(this.Form.logNavigator, this.Form.Bindings);
                    // Count is taken from the bound grid's rows, not from Table. It feeds both the
                    // timing message and the threshold test below.
                    this.Count = RecordFile.Invoke(SelfHolder30.Invoke(this.Grid));
                    StatusTextSetter.Invoke(this.Form.statusLabel3, ExecutionTimer.BuildTimingMessage(this.Count));
                    if ((HashRing.Invoke(this.Task) != Constants.GetResourceId(109464)))
                    {
                        // When Count does not exceed the threshold, for example with an empty
                        // table, all grid setup is skipped. The two button updates after this
                        // block still run.
                        if ((this.Count > Constants.GetResourceId(109468)))
                        {
                            ControlEnabler.Invoke(this.Grid, (Constants.GetResourceId(109472) != 0));
                            SelfHolder162.Invoke(ColumnAccessor.Invoke(this.Grid), Constants.GetResourceId(109476));
                            ControlEnabler.Invoke(this.Form.leftPanel, (Constants.GetResourceId(109480) != 0));
                            ControlEnabler.Invoke(this.Form.filterPanel, (Constants.GetResourceId(109484) != 0));
                            ControlEnabler.Invoke(this.Form.fourthPanel, (Constants.GetResourceId(109488) != 0));
                            ControlEnabler.Invoke(this.Form.logListPanel, (Constants.GetResourceId(109492) != 0));
                            // The first row the loop visits depends on whether the indexed row's
                            // value matches the 3070 key string. A match picks one constant as the
                            // start, and anything else picks the other.
                            int firstRow = (ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), Constants.GetResourceId(109496)))), (ResourceStrings.GetKey(3070)))
                                        ? Constants.GetResourceId(109504)
                                        : Constants.GetResourceId(109500));
                            int rowIndex = firstRow;
                            // rowCount is read once before the loop, so rows added during the loop
                            // are not visited.
                            int rowCount = RowCountGetter.Invoke(this.Grid);
                            for (
                            ; (rowIndex < rowCount); 
                            rowIndex = (rowIndex + Constants.GetResourceId(109508)))
                            {
                                InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.Grid), rowIndex))), SelfHolder392.Call());
                            }
                            // Built through integer constants compared with zero. It is true only
                            // if the selection constant for a non-null item is non-zero.
                            bool hasSelection = (((SelectedItemGetter.Invoke(this.Grid) != null)
                                        ? Constants.GetResourceId(109516)
                                        : Constants.GetResourceId(109512)) 
                                        != 0);
                            if ((hasSelection == false))
                            {
                                // Without a selection, the grid is sorted by the 134909 column in
                                // a direction cast from a constant.
                                SortApplier.Invoke(this.Grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), (ResourceStrings.GetKey(134909))), (System.ComponentModel.ListSortDirection)Constants.GetResourceId(109520));
                            }
                            // Queried again rather than reusing hasSelection, so this check
                            // reflects the grid after any sort above.
                            if ((SelectedItemGetter.Invoke(this.Grid) != null))
                            {
                                InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(this.Grid))), AscendingSortProvider.Call());
                            }
                            SelfHolder08.Invoke(this.Form.loadButton, (Constants.GetResourceId(109524) != 0));
                            // Records the 134909 key whether or not the sort above ran, so
                            // SortColumn always names that column after this block.
                            this.Form.SortColumn = (ResourceStrings.GetKey(134909));
                            BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), (ResourceStrings.GetKey(6583))), (Constants.GetResourceId(109528) != 0));
                            // Three columns have their auto-size modes set in turn, and the column
                            // variable is reused for each lookup.
                            DataGridViewColumn column = ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), (ResourceStrings.GetKey(134909)));
                            ClockFace.Invoke(column, (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(109532));
                            column = ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), (ResourceStrings.GetKey(160793)));
                            ClockFace.Invoke(column, (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(109536));
                            column = ColumnResolver.Invoke(InstanceHolder121.Invoke(this.Grid), (ResourceStrings.GetKey(160210)));
                            ClockFace.Invoke(column, (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(109540));
                            // Calls the form's cell-click handler directly, with event args built
                            // from two constants, so the form reacts as though that cell had been
                            // clicked.
                            this.Form.OnResultCellClick(this.Grid, SharedInstanceHolder087.Call(Constants.GetResourceId(109544), Constants.GetResourceId(109548)));
                        }
                        SelfHolder08.Invoke(this.Form.loadButton, (Constants.GetResourceId(109552) != 0));
                        SelfHolder08.Invoke(this.Form.browseButton2, (Constants.GetResourceId(109556) != 0));
                    }
                    // The else-if passes at most one value to ComponentHolder084, and methodField
                    // wins when both report true.
                    if ((StaticHolder059.Invoke(this.Form.methodField) == true))
                    {
                        ComponentHolder084.Invoke(this.Form.methodField.Value2);
                    }
                    else
                    {
                        if ((StaticHolder059.Invoke(this.Form.filterCheck) == true))
                        {
                            ComponentHolder084.Invoke(this.Form.filterCheck.Value2);
                        }
                    }
                    // Repeats the first branch's status reset, so every call ends with the same
                    // 29012 status text.
                    this.Form.SetStatusText((ResourceStrings.GetKey(29012)), Captions.Call());
                }
            }
            
            /// <summary>
            /// Carries a GridLoadContext3 and a message into a parameterless Action. Both fields
            /// must be set before ShowMessage runs, or the context dereference fails.
            /// </summary>
            private sealed class StatusCallbackContext
            {
                public MainForm.GridLoadContext3 context;
                
                public string message;
                
                public StatusCallbackContext()
                {
                }
                
                public void ShowMessage()
                {
                    // Applies ReadyMessages' value to the label before setting message as its
                    // text. Swapping the two calls would change which one is applied last.
                    Holder1132.Invoke(this.context.Form.HintLabel2, ReadyMessages.Call());
                    ControlTextSetter.Invoke(this.context.Form.HintLabel2, this.message);
                }
            }
        }
        
        private sealed partial class ReportState
        {
            public long BiasMinutes;
            
            public DateTime ReferenceTime;
            
            public string Identity;
            
            public RichTextBox OutputBox;
            
            public StringBuilder Output;
            
            /// <summary>
            /// Starts at zero when a new ReportState is created.
            /// </summary>
            public int ProcessedCount;
            
            /// <summary>
            /// Until assigned, this holds the default token, which can never be canceled.
            /// </summary>
            public CancellationToken CancelToken;
            
            /// <summary>
            /// Null until a caller assigns a task.
            /// </summary>
            public Task<int> RunTask;
            
            public MainForm Owner;
            
            /// <summary>
            /// Leaves every field at its language default: null references, zero counts and
            /// BiasMinutes, and the default DateTime.
            /// </summary>
            public ReportState()
            {
            }
        }
    }
}
