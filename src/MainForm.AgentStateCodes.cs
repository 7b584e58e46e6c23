/*
 * Lists WMI objects from a chosen host in a grid. The objects are read into a six-column
 * DataTable, and a numeric code is turned into a text description. The table is bound through one
 * BindingSource shared by the grid and its navigator. When enough rows arrive, the method sets up
 * panels, columns and sorting, then runs the cell-click handler for a starting cell. Any query or
 * conversion error shows in a message box. The status, timing and button steps after the try
 * always run.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.Resources;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private void LoadWmiData2()
        {
            // An empty string means no host was picked. When searchMode is zero, the fallback
            // below decides the host.
            string str = searchMode != 0 ? hostName : "";
            if (str == "")
            {
                // With no explicit host, the query runs only if the selected item's label matches
                // AppSettings.CurrentLabel. Otherwise the method returns before it has changed any
                // control or state.
                if (string.Equals(ComponentHolder111.Invoke(selectedItem), AppSettings.CurrentLabel, (StringComparison)Constants.GetResourceId(35428)))
                    str = AppSettings.CurrentLabel;
                else
                    return;
            }
            // num4 is passed to the timing message at the end. It holds this starting value unless
            // the grid's row count replaces it after a successful bind.
            int num4 = Constants.GetResourceId(35432);
            int num1 = Constants.GetResourceId(35436);
            // num3 holds the code read from each object and picks the description in the switch
            // below.
            uint num3 = (uint)Constants.GetResourceId(35440);
            DataTable dataTable = new DataTable();
            // The first column's type is found at run time from a resource string. The other
            // columns are fixed as string or DateTime.
            DataColumn dataColumn1 = dataTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
            DataColumn dataColumn2 = dataTable.Columns.Add(ResourceStrings.GetKey(10902), typeof(string));
            DataColumn dataColumn3 = dataTable.Columns.Add(ResourceStrings.GetKey(118827), typeof(string));
            DataColumn dataColumn4 = dataTable.Columns.Add(ResourceStrings.GetKey(118858), typeof(string));
            DataColumn dataColumn5 = dataTable.Columns.Add(ResourceStrings.GetKey(118883), typeof(DateTime));
            DataColumn dataColumn6 = dataTable.Columns.Add(ResourceStrings.GetKey(10934), typeof(string));
            // A new PageSource is made for each load, so paging state from an earlier load does
            // not carry over.
            Loader = new PageSource();
            Loader.RefreshPaging();
            ConfigureToolbar();
            DataGridView gridResults = resultsGrid3;
            // Clears columns from any earlier load before the new table is bound.
            gridResults.Columns.Clear();
            FilterText2 = "";
            gridResults.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(35444);
            // The timer is restarted before the query, so the message at the end covers both
            // enumeration and binding.
            ExecutionTimer.RestartTimer();
            loadButton.Enabled = Constants.GetResourceId(35448) != 0;
            statusLabel3.Text = "";
            SetStatusText(ResourceStrings.GetKey(107229), ColorFactory.Invoke());
            Holder1132.Invoke(messageLabel, ColorFactory.Invoke());
            messageLabel.Text = ResourceStrings.GetKey(103077);
            bool flag;
            try
            {
                // Enumeration can throw for an unreachable host or when access is denied. Every
                // such failure is reported to the user, and the finishing steps below still run.
                foreach (ManagementObject managementObject in LicenseManager.QueryWmi(str, ResourceStrings.GetKey(118906), ResourceStrings.GetKey(118933), Constants.GetResourceId(35452) != 0))
                {
                    DataRow row = dataTable.NewRow();
                    // num1 is a running counter raised by a fixed step before each use. Each row's
                    // first cell therefore gets a different formatted number, and the first row
                    // already shows one step past the starting value.
                    row[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), num1 += Constants.GetResourceId(35456));
                    row[ResourceStrings.GetKey(10902)] = managementObject[ResourceStrings.GetKey(10902)];
                    // Convert.ToUInt32 maps null to 0, which gets the description for code 0. A
                    // non-numeric value throws, and the catch below then reports it and abandons the
                    // whole load, leaving the rows already built unbound.
                    num3 = Convert.ToUInt32(managementObject[ResourceStrings.GetKey(118827)]);
                    string Path = "";
                    // Codes 5, 6 and 7 share one description. A code outside 0 to 28, such as 29,
                    // matches no case and leaves an empty string in the cell.
                    switch (num3)
                    {
                        case 0:
                            Path = ResourceStrings.GetKey(118992);
                            break;
                        case 1:
                            Path = ResourceStrings.GetKey(119061);
                            break;
                        case 2:
                            Path = ResourceStrings.GetKey(119162);
                            break;
                        case 3:
                            Path = ResourceStrings.GetKey(119247);
                            break;
                        case 4:
                            Path = ResourceStrings.GetKey(119509);
                            break;
                        case 5:
                            Path = ResourceStrings.GetKey(119620);
                            break;
                        case 6:
                            Path = ResourceStrings.GetKey(119620);
                            break;
                        case 7:
                            Path = ResourceStrings.GetKey(119620);
                            break;
                        case 8:
                            Path = ResourceStrings.GetKey(119754);
                            break;
                        case 9:
                            Path = ResourceStrings.GetKey(119892);
                            break;
                        case 10:
                            Path = ResourceStrings.GetKey(120024);
                            break;
                        case 11:
                            Path = ResourceStrings.GetKey(120145);
                            break;
                        case 12:
                            Path = ResourceStrings.GetKey(120242);
                            break;
                        case 13:
                            Path = ResourceStrings.GetKey(120313);
                            break;
                        case 14:
                            Path = ResourceStrings.GetKey(120447);
                            break;
                        case 15:
                            Path = ResourceStrings.GetKey(120570);
                            break;
                        case 16:
                            Path = ResourceStrings.GetKey(120661);
                            break;
                        case 17:
                            Path = ResourceStrings.GetKey(120724);
                            break;
                        case 18:
                            Path = ResourceStrings.GetKey(120868);
                            break;
                        case 19:
                            Path = ResourceStrings.GetKey(120983);
                            break;
                        case 20:
                            Path = ResourceStrings.GetKey(121084);
                            break;
                        case 21:
                            Path = ResourceStrings.GetKey(121171);
                            break;
                        case 22:
                            Path = ResourceStrings.GetKey(121301);
                            break;
                        case 23:
                            Path = ResourceStrings.GetKey(121455);
                            break;
                        case 24:
                            Path = ResourceStrings.GetKey(121629);
                            break;
                        case 25:
                            Path = ResourceStrings.GetKey(121752);
                            break;
                        case 26:
                            Path = ResourceStrings.GetKey(121898);
                            break;
                        case 27:
                            Path = ResourceStrings.GetKey(121999);
                            break;
                        case 28:
                            Path = ResourceStrings.GetKey(122048);
                            break;
                    }
                    row[ResourceStrings.GetKey(118827)] = Path;
                    row[ResourceStrings.GetKey(118858)] = managementObject[ResourceStrings.GetKey(118858)];
                    // The date is set only when the property exists. Otherwise the DateTime cell
                    // stays DBNull. ManagementDateTimeConverter expects the WMI date string
                    // format, and a malformed value throws into the catch below.
                    if (managementObject[ResourceStrings.GetKey(122115)] != null)
                        row[ResourceStrings.GetKey(118883)] = ManagementDateTimeConverter.ToDateTime(managementObject[ResourceStrings.GetKey(122115)].ToString());
                    row[ResourceStrings.GetKey(10934)] = managementObject[ResourceStrings.GetKey(10934)];
                    dataTable.Rows.Add(row);
                }
                // The grid and navigator2 use the same BindingSource, so moving through records in
                // either one keeps them on the same current row.
                Bindings = new BindingSource();
                Bindings.DataSource = dataTable;
                gridResults.DataSource = Bindings;
                navigator2.BindingSource = Bindings;
                // After binding, num4 becomes the grid's row count and replaces its starting value
                // in the timing message.
                num4 = gridResults.Rows.Count;
                // The panel, column and sort setup below runs only above this row threshold. With
                // fewer rows the table stays bound, but the panels keep their earlier enabled
                // state.
                if (num4 > Constants.GetResourceId(35460))
                {
                    gridResults.Enabled = Constants.GetResourceId(35464) != 0;
                    SelfHolder162.Invoke(ColumnAccessor.Invoke(gridResults), Constants.GetResourceId(35468));
                    FilterPanel.Enabled = Constants.GetResourceId(35472) != 0;
                    FooterPanel2.Enabled = Constants.GetResourceId(35476) != 0;
                    GridPanel.Enabled = Constants.GetResourceId(35480) != 0;
                    footerPanel.Enabled = Constants.GetResourceId(35484) != 0;
                    // SortColumn names the second table column. The sort call further down uses it
                    // when no item is selected.
                    SortColumn = ResourceStrings.GetKey(10902);
                    // The starting index depends on whether one column's value, turned into a
                    // string, equals a resource key. The loop then steps from that index up to the
                    // count that RowCountGetter returns.
                    int num7 = StaticHolder058.Invoke(gridResults.Columns[Constants.GetResourceId(35488)]).ToString() == ResourceStrings.GetKey(3070) ? Constants.GetResourceId(35496) : Constants.GetResourceId(35492);
                    int num5 = RowCountGetter.Invoke(gridResults);
                    for (int index = num7; index < num5; index += Constants.GetResourceId(35500))
                    {
                        InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(gridResults.Columns[index])), SelfHolder392.Invoke());
                    }
                    // flag is derived from whether SelectedItemGetter returns an item, and it
                    // decides whether the default sort is applied.
                    flag = (SelectedItemGetter.Invoke(gridResults) != null ? Constants.GetResourceId(35508) : Constants.GetResourceId(35504)) != 0;
                    if (!flag)
                        gridResults.Sort(gridResults.Columns[SortColumn], (ListSortDirection)Constants.GetResourceId(35512));
                    // When an item is returned, the value from AscendingSortProvider is applied to
                    // it, in place of the default sort.
                    if (SelectedItemGetter.Invoke(gridResults) != null)
                        InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(gridResults))), AscendingSortProvider.Invoke());

                    BinderHolder.Invoke(gridResults.Columns[ResourceStrings.GetKey(6583)], Constants.GetResourceId(35516) != 0);
                    gridResults.Columns[ResourceStrings.GetKey(10902)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(35520);
                    // Only the date column gets the format string from this resource. The autosize
                    // modes are then set for each column by name.
                    SelfHolder242.Invoke(StaticHolder091.Invoke(gridResults.Columns[ResourceStrings.GetKey(118883)]), ResourceStrings.GetKey(9817));
                    gridResults.Columns[ResourceStrings.GetKey(118883)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(35524);
                    gridResults.Columns[ResourceStrings.GetKey(118827)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(35528);
                    gridResults.Columns[ResourceStrings.GetKey(10934)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(35532);
                    SingletonHolder109.Invoke(Loader, Constants.GetResourceId(35536));
                    // A cell event built from fixed indexes is sent through HandleCellClick, so
                    // the usual click handling runs for a starting cell without user input.
                    HandleCellClick(gridResults, new DataGridViewCellEventArgs(Constants.GetResourceId(35540), Constants.GetResourceId(35544)));
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. The exception is swallowed, and the method
                // goes on to the finishing steps.
                MessageBox.Show(this, ex.Message);
            }
            // These steps run after both success and failure. They clear the progress text, report
            // timing and the row count, and re-enable the load button.
            messageLabel.Text = "";
            statusLabel3.Text = ExecutionTimer.BuildTimingMessage(num4);
            loadButton.Enabled = Constants.GetResourceId(35548) != 0;
            // SecondarySearchBox is checked before selectedItem, and only the first one that
            // StaticHolder059 accepts has its Value2 passed on.
            if (StaticHolder059.Invoke(SecondarySearchBox))
                ComponentHolder084.Invoke(SecondarySearchBox.Value2);
            else if (StaticHolder059.Invoke(selectedItem))
                ComponentHolder084.Invoke(selectedItem.Value2);
            SetStatusText(ResourceStrings.GetKey(29012), Captions.Invoke());
        }
    }
}
