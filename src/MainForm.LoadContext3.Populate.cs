using System;
using System.ComponentModel;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Management.Automation;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
namespace App
{
    public sealed partial class MainForm : Form {

        private sealed partial class LoadContext3 {

            /// <summary>
            /// Runs after the background load to bind its results, lay out the grid and return the
            /// form to a ready state.
            /// </summary>
            public void Populate()
            {
                // Stores the token source on the form first, so a later cancel reaches the same
                // source this load was started with.
                this.HostForm.cancellationSource = Holder44.TokenSource;
                LoginForm.Invoke(this.HostForm.progressBar, Constants.GetResourceId(95060));
                ControlVisibility.Invoke(this.HostForm.progressBar, Constants.GetResourceId(95064) != 0);
                this.HostForm.Pager.IsActive = Constants.GetResourceId(95068) != 0;
                ControlEnabler.Invoke(this.HostForm.Pager, Constants.GetResourceId(95072) != 0);

                // The buttons are switched back on here for one task state only; the block below
                // handles binding separately.
                if (HashRing.Invoke(this.LoadTask) == Constants.GetResourceId(95076))
                {
                    SelfHolder08.Invoke(this.HostForm.loadButton, Constants.GetResourceId(95080) != 0);
                    SelfHolder08.Invoke(this.HostForm.browseButton2, Constants.GetResourceId(95084) != 0);
                }

                // Binding, layout and placement are skipped entirely for this task state, and the
                // grid keeps its previous data source.
                if (HashRing.Invoke(this.LoadTask) != Constants.GetResourceId(95088))
                {
                    // A new binding source is built on every load, and the grid and navigator are
                    // pointed at it, so neither keeps rows from an earlier load.
                    this.HostForm.Bindings = DataTableFactory.Create();
                    DataSourceBinder.Invoke(this.HostForm.Bindings, this.SourceTable);
                    GridDataSourceSetter.Invoke(this.ViewGrid, this.HostForm.Bindings);
                    SelfHolder512.Invoke(this.HostForm.navigator, this.HostForm.Bindings);
                    // The count is read from the grid after binding, so it reflects the rows
                    // actually shown rather than the raw table.
                    this.RowCount = RecordFile.Invoke(SelfHolder30.Invoke(this.ViewGrid));

                    // The timing message is shown whenever binding ran, even if the row count is
                    // too low for the layout block below.
                    StatusTextSetter.Invoke(this.HostForm.statusLabel3, ExecutionTimer.BuildTimingMessage(this.RowCount));

                    // Column, sort and selection layout runs only above this row count; at or
                    // below it the grid is bound but left unstyled.
                    if (this.RowCount > Constants.GetResourceId(95092))
                    {
                        ControlEnabler.Invoke(this.ViewGrid, Constants.GetResourceId(95096) != 0);
                        SelfHolder133.Invoke(this.ViewGrid, (ScrollBars)Constants.GetResourceId(95100));
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(this.ViewGrid), Constants.GetResourceId(95104));
                        ControlEnabler.Invoke(this.HostForm.topPanel, Constants.GetResourceId(95108) != 0);
                        ControlEnabler.Invoke(this.HostForm.bottomPanel2, Constants.GetResourceId(95112) != 0);
                        ControlEnabler.Invoke(this.HostForm.bottomPanel, Constants.GetResourceId(95116) != 0);
                        ControlEnabler.Invoke(this.HostForm.rightPanel2, Constants.GetResourceId(95120) != 0);
                        this.HostForm.SortColumn = ResourceStrings.GetKey(62237);
                        // The loop start depends on whether the first row's value matches the key,
                        // so that row can be excluded from the per-row styling.
                        int x = (ExplorerSlot110.Create(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.ViewGrid), Constants.GetResourceId(95124)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(95132) : Constants.GetResourceId(95128));
                        for (int rowTotal = RowCountGetter.Invoke(this.ViewGrid), i = x; i < rowTotal; i += Constants.GetResourceId(95136))
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.ViewGrid), i))), SelfHolder392.Create());
                        }
                        // The selection is checked before sorting so the default sort is applied
                        // only in one selection state.
                        bool mk = (SelectedItemGetter.Invoke(this.ViewGrid) != null ? Constants.GetResourceId(95144) : Constants.GetResourceId(95140)) != 0;
                        if (!mk)
                        {
                            SortApplier.Invoke(this.ViewGrid, ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ViewGrid), this.HostForm.SortColumn), (ListSortDirection)Constants.GetResourceId(95148));
                        }
                        // The selection is read again because the sort above can change which item
                        // is selected.
                        if (SelectedItemGetter.Invoke(this.ViewGrid) != null)
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(this.ViewGrid))), AscendingSortProvider.Create());
                        }
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ViewGrid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(95152) != 0);
                        SignalFilter.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.ViewGrid), Constants.GetResourceId(95156)), Constants.GetResourceId(95160));
                        SelfHolder01.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.ViewGrid), Constants.GetResourceId(95164)), (DataGridViewTriState)Constants.GetResourceId(95168));
                        // The same variable is reused for a second column resolved by index rather
                        // than by name.
                        DataGridViewColumn column = ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ViewGrid), ResourceStrings.GetKey(391102));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(95172));
                        column = RowAccessor.Invoke(InstanceHolder121.Invoke(this.ViewGrid), Constants.GetResourceId(95176));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(95180));
                        // These three columns share one display format.
                        SelfHolder242.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ViewGrid), ResourceStrings.GetKey(62350))), ResourceStrings.GetKey(9817));
                        SelfHolder242.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ViewGrid), ResourceStrings.GetKey(41937))), ResourceStrings.GetKey(9817));
                        SelfHolder242.Invoke(StaticHolder091.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(this.ViewGrid), ResourceStrings.GetKey(62365))), ResourceStrings.GetKey(9817));
                        SingletonHolder109.Invoke(this.HostForm.Loader, Constants.GetResourceId(95184));
                        SelfHolder08.Invoke(this.HostForm.loadButton, Constants.GetResourceId(95188) != 0);
                        SelfHolder08.Invoke(this.HostForm.browseButton2, Constants.GetResourceId(95192) != 0);
                        // The grid is placed using the loader's current page, after the buttons
                        // are re-enabled.
                        this.HostForm.PlaceControl(this.HostForm.resultsGrid, SharedInstanceHolder087.Create(Constants.GetResourceId(95196), CurrentPageGetter.Invoke(this.HostForm.Loader)));
                    }
                }
                // This and the status text run on every path, including when binding was skipped.
                SelfHolder08.Invoke(this.HostForm.pageSizeBox, Constants.GetResourceId(95200) != 0);
                this.HostForm.SetStatusText(ResourceStrings.GetKey(29012), Captions.Create());
            }

            /// <summary>
            /// Wraps a single string in a value box.
            /// </summary>
            private static ValueBox<string> CreateItem(string value)
            {
                return new ValueBox<string>(value);
            }
        }

        private sealed partial class LoadContext10 {
            /// <summary>
            /// Holds the state shared between the registry and grid loading steps and the form that
            /// owns them.
            /// </summary>
            public RegistryKey BaseKey;
            public RegistryKey SubKey;
            public string KeyPath;
            public string ValueName;
            public string EntryName;
            public int RowCount;
            public int ResultCount;
            public DataRow ResultRow;
            public DataTable PageData;
            public DataGridView Grid;
            public CancellationToken CancelToken;
            public Task<int> LoadTask;
            public MainForm Owner;
            private static Func<string, bool> FileFilter;
            private static Func<string, bool> FolderFilter;
        }
    }
}
