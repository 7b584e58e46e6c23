/*
 * Loads one host's management data into a grid. The method picks a target host from the search
 * mode or the current label, then builds a seven-column DataTable. It fills the table from a WMI
 * query, binds it through a new binding source to resultsGrid3 and navigator2, and sets up
 * sorting, column sizing and panels when enough rows come back. The form fields Loader, Bindings,
 * SortColumn and FilterText2 are replaced on each call. The status line, message label and load
 * button are set before the query and reset after it, whether the load succeeds or fails.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Data;
using System.Management;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private void LoadData3()
        {
            // The host comes from hostName only when searchMode is nonzero; otherwise the text
            // starts empty and the next check decides whether AppSettings.CurrentLabel can stand
            // in for it.
            string text = (searchMode != 0) ? hostName : "";

            // When this check of the text against the empty string passes, the current label is
            // used only if it matches the selected item's value under the comparison mode from the
            // constant. If it does not match, the method returns before any table, grid or status
            // work, so the previous grid stays as it was.
            if (ExplorerSlot110.Invoke(text, ""))
            {
                if (InstanceHolder97.Invoke(ComponentHolder111.Call(selectedItem), AppSettings.CurrentLabel, (System.StringComparison)Constants.GetResourceId(36544)))
                {
                    text = AppSettings.CurrentLabel;
                }
                else
                {
                    return;
                }
            }

            var targetHost = text;

            // rowCount keeps this starting value unless the load reaches the grid count; on
            // failure the status shows the error message instead, so the value is then unused.
            int rowCount = Constants.GetResourceId(36548);
            // rowNumber is advanced by a constant step before each row is written, so the first
            // row gets the start value plus one step, not the start value itself.
            int rowNumber = Constants.GetResourceId(36552);
            System.Data.DataTable table = Holder1012.Invoke();

            // The column-name keys used here are reused when filling rows and when resolving grid
            // columns for sorting and sizing, so a column renamed here must be renamed at all of
            // those places too.
            System.Data.DataColumn idColumn = Holder48.Call(StaticHolder030.Call(table), ResourceStrings.GetKey(6583), ColumnAttributeFactory.Invoke(ResourceStrings.GetKey(6594)));
            System.Data.DataColumn propertyColumn1 = Holder48.Call(StaticHolder030.Call(table), ResourceStrings.GetKey(33989), QueueHolder.Invoke(StringHandleGetter.GetStringTypeHandle()));
            System.Data.DataColumn propertyColumn2 = Holder48.Call(StaticHolder030.Call(table), ResourceStrings.GetKey(10902), QueueHolder.Invoke(StringHandleGetter.GetStringTypeHandle()));
            System.Data.DataColumn propertyColumn3 = Holder48.Call(StaticHolder030.Call(table), ResourceStrings.GetKey(126390), QueueHolder.Invoke(StringHandleGetter.GetStringTypeHandle()));
            System.Data.DataColumn propertyColumn4 = Holder48.Call(StaticHolder030.Call(table), ResourceStrings.GetKey(126409), QueueHolder.Invoke(StringHandleGetter.GetStringTypeHandle()));
            System.Data.DataColumn dateColumn = Holder48.Call(StaticHolder030.Call(table), ResourceStrings.GetKey(125997), QueueHolder.Invoke(NumberTypeInfo.GetTypeHandle()));
            System.Data.DataColumn propertyColumn5 = Holder48.Call(StaticHolder030.Call(table), ResourceStrings.GetKey(10934), QueueHolder.Invoke(StringHandleGetter.GetStringTypeHandle()));

            // A fresh page source replaces any earlier one on each load; it is used again once the
            // grid has rows.
            Loader = new MainForm.PageSource();
            Loader.RefreshPaging();

            ConfigureToolbar();

            System.Windows.Forms.DataGridView grid = resultsGrid3;
            SharedInstanceHolder014.Call(InstanceHolder121.Call(grid));
            FilterText2 = "";
            GridAutoSizer.Call(grid, (System.Windows.Forms.DataGridViewAutoSizeRowsMode)Constants.GetResourceId(36556));
            // The timer is restarted before the query so the timing message written at the end
            // covers the query, row building and grid setup.
            ExecutionTimer.RestartTimer();

            SelfHolder08.Call(loadButton, Constants.GetResourceId(36560) != 0);

            // Clear the Toolbar status down.
            StatusTextSetter.Call(statusLabel3, "");

            // Set Connectivity status indicator and default text label
            SetStatusText(ResourceStrings.GetKey(126430), ColorFactory.Invoke());
            // The message label is set for the duration of the load and cleared once the try block
            // finishes.
            Holder1132.Call(messageLabel, ColorFactory.Invoke());
            ControlTextSetter.Call(messageLabel, ResourceStrings.GetKey(103077));

            string loadError = null;

            // Any failure in the query, row building or grid setup is caught here and its message
            // is shown on the status line, so the status line, message label and load button below
            // are always reset even when the load fails part way.
            try
            {
                // The result depends on targetHost, which may be empty when searchMode is zero and
                // the label check did not replace it.
                System.Management.ManagementObjectCollection results = LicenseManager.QueryWmi(targetHost, ResourceStrings.GetKey(118906), ResourceStrings.GetKey(126547), Constants.GetResourceId(36564) != 0);

                System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator = CursorHolder.Call(results);
                try
                {
                    // Each returned object becomes one row; the seven cells are filled by reading
                    // the property whose name matches each column key.
                    while (EnumeratorCursor.Call(enumerator))
                    {
                        System.Management.ManagementObject managementObject = ManagementObjectCast.CastToManagementObject(StaticHolder040.Call(enumerator));
                        System.Data.DataRow row = RowCreator.Call(table);

                        RowValues.Call(row, ResourceStrings.GetKey(6583), ExplorerSlot114.Invoke(ResourceStrings.GetKey(2774), (object)(rowNumber = rowNumber + Constants.GetResourceId(36568))));

                        RowValues.Call(row, ResourceStrings.GetKey(33989), PropertyReader.Call(managementObject, ResourceStrings.GetKey(33989)));
                        RowValues.Call(row, ResourceStrings.GetKey(10902), PropertyReader.Call(managementObject, ResourceStrings.GetKey(10902)));
                        RowValues.Call(row, ResourceStrings.GetKey(126390), PropertyReader.Call(managementObject, ResourceStrings.GetKey(126390)));
                        RowValues.Call(row, ResourceStrings.GetKey(126409), PropertyReader.Call(managementObject, ResourceStrings.GetKey(126409)));

                        // The date property is converted only when present; when it is null, that
                        // cell is left as the new row created it instead of failing the
                        // conversion.
                        if (PropertyReader.Call(managementObject, ResourceStrings.GetKey(125997)) != null)
                        {
                            System.DateTime dateValue = InstanceHolder1072.Invoke(BlockPool.Call(PropertyReader.Call(managementObject, ResourceStrings.GetKey(125997))));
                            RowValues.Call(row, ResourceStrings.GetKey(125997), (object)SlotGauge.Invoke(ref dateValue));
                        }
                        RowValues.Call(row, ResourceStrings.GetKey(10934), PropertyReader.Call(managementObject, ResourceStrings.GetKey(10934)));

                        // Add Row to master Table
                        ConfigLedger.Call(InstanceHolder08.Call(table), row);
                    }
                }
                finally
                {
                    if (enumerator != null)
                    {
                        // This runs whether or not reading a row throws, so the enumerator is
                        // handed back even when the catch below takes over.
                        Holder143.Call(enumerator);
                    }
                }

                // A new binding source is made for every load, replacing the one bound earlier, so
                // the grid and navigator never point at an old table.
                Bindings = DataTableFactory.Invoke();
                // Bind Table to Binding Source
                DataSourceBinder.Call(Bindings, table);

                // Bind BindingSource to Grid and Navigator
                GridDataSourceSetter.Call(grid, Bindings);
                SelfHolder512.Call(navigator2, Bindings);

                rowCount = RecordFile.Call(SelfHolder30.Call(grid));
                // Panels, sorting, row styling and column sizing happen only when the grid row
                // count exceeds this threshold; otherwise the grid is bound but left in its
                // earlier state.
                if (rowCount > Constants.GetResourceId(36572))
                {
                    ControlEnabler.Call(grid, Constants.GetResourceId(36576) != 0);
                    SelfHolder162.Call(ColumnAccessor.Call(grid), Constants.GetResourceId(36580));
                    ControlEnabler.Call(FilterPanel, Constants.GetResourceId(36584) != 0);
                    ControlEnabler.Call(FooterPanel2, Constants.GetResourceId(36588) != 0);
                    ControlEnabler.Call(GridPanel, Constants.GetResourceId(36592) != 0);
                    ControlEnabler.Call(footerPanel, Constants.GetResourceId(36596) != 0);
                    // Default Sort column
                    SortColumn = ResourceStrings.GetKey(10902);

                    // The first styled row is chosen by checking the value of one grid row against
                    // a resource string, and the loop then steps through the rows by a constant
                    // stride from that start.
                    int startIndex = ExplorerSlot110.Invoke(BlockPool.Call(StaticHolder058.Call(RowAccessor.Call(InstanceHolder121.Call(grid), Constants.GetResourceId(36600)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(36608) : Constants.GetResourceId(36604);
                    for (int gridRowCount = RowCountGetter.Call(grid), index = startIndex; index < gridRowCount; index += Constants.GetResourceId(36612))
                    {
                        InstanceHolder040.Call(ItemCreator.Call(InstanceHolder015.Call(RowAccessor.Call(InstanceHolder121.Call(grid), index))), SelfHolder392.Invoke());
                    }

                    // Create Data grid sorting
                    byte hasSelection;
                    // hasSelection takes one of two constants depending on whether the grid
                    // already has a selected item; the default sort on SortColumn is applied only
                    // when it comes out zero.
                    hasSelection = (byte)(SelectedItemGetter.Call(grid) != null ? Constants.GetResourceId(36620) : Constants.GetResourceId(36616));

                    if (hasSelection == 0)
                    {
                        SortApplier.Call(grid, ColumnResolver.Call(InstanceHolder121.Call(grid), SortColumn), (System.ComponentModel.ListSortDirection)Constants.GetResourceId(36624));
                    }

                    // When a selection exists, it gets its own style from AscendingSortProvider
                    // after the row loop, so the loop's style does not stay on it.
                    if (SelectedItemGetter.Call(grid) != null)
                    {
                        InstanceHolder040.Call(ItemCreator.Call(InstanceHolder015.Call(SelectedItemGetter.Call(grid))), AscendingSortProvider.Invoke());
                    }

                    BinderHolder.Call(ColumnResolver.Call(InstanceHolder121.Call(grid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(36628) != 0);

                    // The column under key 10902 is sized twice, here and again below; the second
                    // setting is the one that stays.
                    ClockFace.Call(ColumnResolver.Call(InstanceHolder121.Call(grid), ResourceStrings.GetKey(10902)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36632));
                    ClockFace.Call(ColumnResolver.Call(InstanceHolder121.Call(grid), ResourceStrings.GetKey(126390)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36636));
                    ClockFace.Call(ColumnResolver.Call(InstanceHolder121.Call(grid), ResourceStrings.GetKey(126409)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36640));
                    ClockFace.Call(ColumnResolver.Call(InstanceHolder121.Call(grid), ResourceStrings.GetKey(10902)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36644));
                    ClockFace.Call(ColumnResolver.Call(InstanceHolder121.Call(grid), ResourceStrings.GetKey(125997)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36648));

                    // The date column gets a format string from the resource key, which sets how
                    // its converted values display.
                    SelfHolder242.Call(StaticHolder091.Call(ColumnResolver.Call(InstanceHolder121.Call(grid), ResourceStrings.GetKey(125997))), ResourceStrings.GetKey(9817));

                    ClockFace.Call(ColumnResolver.Call(InstanceHolder121.Call(grid), ResourceStrings.GetKey(10934)), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(36652));

                    SingletonHolder109.Call(Loader, Constants.GetResourceId(36656));

                    // The form's own cell-click handler is called with an argument built from two
                    // constants, so its work for a clicked cell also runs once right after
                    // loading.
                    HandleCellClick(grid, SharedInstanceHolder087.Invoke(Constants.GetResourceId(36660), Constants.GetResourceId(36664)));

                }

            }
            catch (Exception ex)
            {
                // Only the message is kept; it replaces the timing text on the status line below.
                loadError = ex.Message;
            }

            ControlTextSetter.Call(messageLabel, "");

            // Update status text label
            StatusTextSetter.Call(statusLabel3, loadError ?? ExecutionTimer.BuildTimingMessage(rowCount));

            SelfHolder08.Call(loadButton, Constants.GetResourceId(36668) != 0);

            // ComponentHolder084 is called on the Value2 of the secondary search box when it
            // passes the StaticHolder059 check, and on the selected item only when the search box
            // does not.
            if (StaticHolder059.Call(SecondarySearchBox))
            {
                bool secondaryResult = ComponentHolder084.Call(SecondarySearchBox.Value2);
            }

            else if (StaticHolder059.Call(selectedItem))
            {
                bool selectedResult = ComponentHolder084.Call(selectedItem.Value2);
            }

            // The final status text and colour are set last, after the grid, label and button have
            // been updated.
            SetStatusText(ResourceStrings.GetKey(29012), Captions.Invoke());

        }
    }
}
