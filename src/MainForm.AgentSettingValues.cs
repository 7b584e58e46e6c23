/*
 * Fills a grid with one row per object returned by a WMI query against a chosen computer, then
 * sets up its columns, sorting and panels and reports how long the load took. LoadDataGrid works
 * out the target name from searchMode, hostName and AppSettings.CurrentLabel, and builds a
 * ten-column DataTable. It then resets the Loader paging source and the toolbar and runs the query
 * inside a try block. The filled table is bound through the Bindings field to both resultsGrid3
 * and navigator2. The method also writes the form fields Loader, Bindings, FilterText2 and
 * SortColumn, which the rest of the form reads.
 */
using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using System.Xml.XPath;
using System.Management;
using System.Runtime.Caching;
using System.Data;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.ComponentModel;
using System.ServiceProcess;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private void LoadDataGrid()
        {
            // A non-zero searchMode targets hostName; otherwise the name starts out empty and must
            // be resolved below.
            var computer = (string)(searchMode != 0 ? hostName : "");
            // When the name is compared against the empty string and that check succeeds, the
            // method falls back to AppSettings.CurrentLabel only if the selected item's value
            // matches it. Otherwise it returns before any grid, button or status change.
            if (ExplorerSlot110.Call(computer, ""))
            {
                if (InstanceHolder97.Call(ComponentHolder111.Invoke(selectedItem), AppSettings.CurrentLabel, (StringComparison)Ints.Get(34940)))
                    computer = AppSettings.CurrentLabel;
                else
                    return;
            }

            string str_computname = computer;
            // x ends up holding the count read from the grid after binding and feeds the timing
            // message. If the query throws, it keeps this starting value. y is a running counter
            // stepped once per row to build the first column's value.
            int x = Ints.Get(34944);
            int y = Ints.Get(34948);
            DataTable dt = Holder1012.Call();
            // The first column takes its type from ColumnAttributeFactory, while the other nine
            // share the string type handle. The resource keys that name these columns are reused
            // by RowValues and ColumnResolver below, so a key must stay the same in all three
            // places.
            DataColumn dtc_item_key = Holder48.Invoke(StaticHolder030.Invoke(dt), ResourceStrings.GetKey(6583), ColumnAttributeFactory.Call(ResourceStrings.GetKey(6594)));
            DataColumn dtc_default_value = Holder48.Invoke(StaticHolder030.Invoke(dt), ResourceStrings.GetKey(113589), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            DataColumn dtc_current_value = Holder48.Invoke(StaticHolder030.Invoke(dt), ResourceStrings.GetKey(106921), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            DataColumn dtc_description = Holder48.Invoke(StaticHolder030.Invoke(dt), ResourceStrings.GetKey(113600), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            DataColumn dtc_level = Holder48.Invoke(StaticHolder030.Invoke(dt), ResourceStrings.GetKey(113615), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            DataColumn dtc_friendly_name = Holder48.Invoke(StaticHolder030.Invoke(dt), ResourceStrings.GetKey(113646), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            DataColumn dtc_group_name = Holder48.Invoke(StaticHolder030.Invoke(dt), ResourceStrings.GetKey(113667), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            DataColumn sw_id12 = Holder48.Invoke(StaticHolder030.Invoke(dt), ResourceStrings.GetKey(113694), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            DataColumn dtc_item_data_type = Holder48.Invoke(StaticHolder030.Invoke(dt), ResourceStrings.GetKey(93160), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            DataColumn dtc_special_group = Holder48.Invoke(StaticHolder030.Invoke(dt), ResourceStrings.GetKey(113717), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            // Each load replaces Loader with a new PageSource and refreshes its paging before the
            // toolbar is configured.
            Loader = new MainForm.PageSource(); 
            Loader.RefreshPaging();
            ConfigureToolbar(); 
            // tmp_grid is just resultsGrid3 under a shorter name; every grid call below acts on
            // that control.
            DataGridView tmp_grid = resultsGrid3;
            SharedInstanceHolder014.Invoke(InstanceHolder121.Invoke(tmp_grid));
            FilterText2 = "";
            GridAutoSizer.Invoke(tmp_grid, (DataGridViewAutoSizeRowsMode)Ints.Get(34952));
            // The timer restarts before the query, so the message written at the end covers the
            // query, the row fill and the column setup.
            ExecutionTimer.RestartTimer();
            // The load button is set here for the duration of the load and set again after the try
            // block, so it is reset whether the load succeeds or fails.
            SelfHolder08.Invoke(loadButton, Ints.Get(34956) != 0);
            StatusTextSetter.Invoke(statusLabel3, ""); 
            SetStatusText(ResourceStrings.GetKey(113744), ColorFactory.Call());
            Holder1132.Invoke(messageLabel, ColorFactory.Call());
            ControlTextSetter.Invoke(messageLabel, ResourceStrings.GetKey(103077));

            try
            {
                // The query runs against str_computname; a failure here or anywhere in the block
                // is reported by the catch, leaving the grid unbound and x at its starting
                // value.
                var mos = LicenseManager.QueryWmi(str_computname, ResourceStrings.GetKey(113857),
                    ResourceStrings.GetKey(113920), (Ints.Get(34960) != 0));
                // The enumerator is released in the finally block, even when reading a property
                // throws partway through a row.
                ManagementObjectCollection.ManagementObjectEnumerator enumerator = CursorHolder.Invoke(mos);
                try
                {
                    while (EnumeratorCursor.Invoke(enumerator))
                    {
                        ManagementObject mo_item = ManagementObjectCast.CastToManagementObject(StaticHolder040.Invoke(enumerator));
                        DataRow dr = RowCreator.Invoke(dt);
                        // y is advanced before it is used, so the first row gets the starting
                        // value plus one step, the second row two steps, and so on.
                        RowValues.Invoke(dr, ResourceStrings.GetKey(6583), ExplorerSlot114.Call(ResourceStrings.GetKey(2774), (object)(y = y + Ints.Get(34964)))); // each properties need to be populated individually
                        RowValues.Invoke(dr, ResourceStrings.GetKey(113589), PropertyReader.Invoke(mo_item, ResourceStrings.GetKey(113997))); // each properties need to be populated individually
                        RowValues.Invoke(dr, ResourceStrings.GetKey(106921), PropertyReader.Invoke(mo_item, ResourceStrings.GetKey(114036))); // each properties need to be populated individually
                        RowValues.Invoke(dr, ResourceStrings.GetKey(113600), PropertyReader.Invoke(mo_item, ResourceStrings.GetKey(114063))); // each properties need to be populated individually
                        RowValues.Invoke(dr, ResourceStrings.GetKey(113615), PropertyReader.Invoke(mo_item, ResourceStrings.GetKey(114080))); // each properties need to be populated individually
                        RowValues.Invoke(dr, ResourceStrings.GetKey(113646), PropertyReader.Invoke(mo_item, ResourceStrings.GetKey(114113))); // each properties need to be populated individually
                        RowValues.Invoke(dr, ResourceStrings.GetKey(113667), PropertyReader.Invoke(mo_item, ResourceStrings.GetKey(114136))); // each properties need to be populated individually
                        RowValues.Invoke(dr, ResourceStrings.GetKey(113694), PropertyReader.Invoke(mo_item, ResourceStrings.GetKey(114171))); // each properties need to be populated individually
                        RowValues.Invoke(dr, ResourceStrings.GetKey(93160), PropertyReader.Invoke(mo_item, ResourceStrings.GetKey(114196))); // each properties need to be populated individually
                        RowValues.Invoke(dr, ResourceStrings.GetKey(113717), PropertyReader.Invoke(mo_item, ResourceStrings.GetKey(114227))); // each properties need to be populated individually
                        // The row is added to the table only after all ten values are set, so a
                        // failed property read never leaves a half-filled row in dt.
                        ConfigLedger.Invoke(InstanceHolder08.Invoke(dt), dr);
                    }
                }
                finally
                {
                    if (enumerator != null)
                        Holder143.Invoke(enumerator);
                }
                // A new Bindings object is made on each load and given to both the grid and
                // navigator2, so the two share one current position.
                Bindings = DataTableFactory.Call(); 
                DataSourceBinder.Invoke(Bindings, dt); 
                GridDataSourceSetter.Invoke(tmp_grid, Bindings); 
                SelfHolder512.Invoke(navigator2, Bindings); 
                // x is read from the grid after binding, not counted in the loop, and decides
                // whether the column setup below runs at all.
                x = RecordFile.Invoke(SelfHolder30.Invoke(tmp_grid)); 
                ControlTextSetter.Invoke(messageLabel, ""); 
                // When x does not exceed the threshold, the panels, sorting and column settings
                // are left as they were, and control goes straight to the closing steps.
                if (x > Ints.Get(34968))
                {
                    Enabling.Invoke(tmp_grid, Ints.Get(34972) != 0);
                    SelfHolder162.Invoke(ColumnAccessor.Invoke(tmp_grid), Ints.Get(34976));
                    Enabling.Invoke(FilterPanel, Ints.Get(34980) != 0);
                    Enabling.Invoke(FooterPanel2, Ints.Get(34984) != 0);
                    Enabling.Invoke(GridPanel, Ints.Get(34988) != 0);
                    Enabling.Invoke(footerPanel, Ints.Get(34992) != 0);
                    // SortColumn uses the same key as the fourth column, and the sort below
                    // resolves the column by this name.
                    SortColumn = ResourceStrings.GetKey(113600);
                    // The starting row depends on a comparison between one row's cell value and a
                    // resource string. The loop then walks the rows from there in steps of
                    // Ints.Get(35008).
                    int startIndex = ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(tmp_grid), Ints.Get(34996)))), ResourceStrings.GetKey(3070)) ? Ints.Get(35004) : Ints.Get(35000);
                    for (int count = RowCountGetter.Invoke(tmp_grid), index = startIndex; index < count; index += Ints.Get(35008))
                        InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(tmp_grid), index))), SelfHolder392.Call());
                    // Whether the sort is applied depends on whether the grid has a selected item
                    // at this point.
                    bool loopExit = SelectedItemGetter.Invoke(tmp_grid) != null ? (Ints.Get(35016) != 0) : (Ints.Get(35012) != 0);
                    if (!loopExit)
                        SortApplier.Invoke(tmp_grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), SortColumn), (ListSortDirection)Ints.Get(35020));
                    // The selected item is checked again after the sort, because the first check
                    // only decided whether to sort.
                    if (SelectedItemGetter.Invoke(tmp_grid) != null)
                        InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(tmp_grid))), AscendingSortProvider.Call());
                    BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(6583)), Ints.Get(35024) != 0);
                    // Each column is looked up by its creation key, given a second resource string
                    // through SelfHolder322 and an auto-size mode through ClockFace. The column
                    // keyed 113694 gets only the string.
                    ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(113589)), (DataGridViewAutoSizeColumnMode)Ints.Get(35028));
                    ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(106921)), (DataGridViewAutoSizeColumnMode)Ints.Get(35032));
                    SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(113600)), ResourceStrings.GetKey(114258));
                    ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(113600)), (DataGridViewAutoSizeColumnMode)Ints.Get(35036));
                    SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(113615)), ResourceStrings.GetKey(114275));
                    ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(113615)), (DataGridViewAutoSizeColumnMode)Ints.Get(35040));
                    SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(113646)), ResourceStrings.GetKey(114300));
                    ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(113646)), (DataGridViewAutoSizeColumnMode)Ints.Get(35044));
                    SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(113667)), ResourceStrings.GetKey(114315));
                    ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(113667)), (DataGridViewAutoSizeColumnMode)Ints.Get(35048));
                    SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(113694)), ResourceStrings.GetKey(114336));
                    SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(93160)), ResourceStrings.GetKey(114353));
                    ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(93160)), (DataGridViewAutoSizeColumnMode)Ints.Get(35052));
                    SelfHolder322.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(113717)), ResourceStrings.GetKey(114370));
                    ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(tmp_grid), ResourceStrings.GetKey(113717)), (DataGridViewAutoSizeColumnMode)Ints.Get(35056));
                    // After the columns are set, the paging source is updated and the click
                    // handler is run with event args built from two values, as if a cell had been
                    // clicked.
                    SingletonHolder109.Invoke(Loader, Ints.Get(35060));
                    HandleCellClick(tmp_grid, SharedInstanceHolder087.Call(Ints.Get(35064), Ints.Get(35068)));
                }
            }
            catch (Exception ex)
            {
                // The error is shown and the method carries on to the closing steps, so the button
                // and status are still restored.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // These closing steps run after a success, a caught failure or a result too small to
            // configure, and they clear the message shown during the load.
            ControlTextSetter.Invoke(messageLabel, "");
            // The timing message is built from x, which is the grid count on success or the
            // starting value if the query failed.
            StatusTextSetter.Invoke(statusLabel3, ExecutionTimer.BuildTimingMessage(x)); 
            SelfHolder08.Invoke(loadButton, Ints.Get(35072) != 0); 
            // SecondarySearchBox is checked first; selectedItem is used only when that check
            // fails.
            if (StaticHolder059.Invoke(SecondarySearchBox))
            {
                ComponentHolder084.Invoke(SecondarySearchBox.Value2);
            }
            else if (StaticHolder059.Invoke(selectedItem))
            {
                ComponentHolder084.Invoke(selectedItem.Value2);
            }
            // The final status text replaces the one set before the query started.
            SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
        } 
    }
}
