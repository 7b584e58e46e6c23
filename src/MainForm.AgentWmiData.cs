/*
 * Queries WMI on a chosen host and loads each returned object as a row of a five-column DataTable,
 * which is then shown in resultsGrid3 and navigator2 through a shared binding source. The host is
 * fixed first, then the table is built, the paging loader, filter and status controls are reset,
 * and ExecutionTimer is restarted before the query runs. Each management object is copied field by
 * field into a new row. After binding, the grid's row count decides whether panels, sorting,
 * column sizing and paging are set up. Afterwards the labels, status text and load button are
 * reset whether the load succeeded or failed.
 */
using System;
using System.Data;
using System.Management;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
private void LoadWmiData()
{
    // A nonzero searchMode uses the hostName field; otherwise the query host starts as the empty
    // string.
    string hostname = this.searchMode != 0 ? this.hostName : "";
    // When the host matches the empty string under ExplorerSlot110, AppSettings.CurrentLabel is
    // used instead, but only if InstanceHolder97 accepts it against the selected item's value.
    // Otherwise the method returns before any table or control is touched.
    if (App.ExplorerSlot110.Call(hostname, ""))
    {
        if (App.InstanceHolder97.Call(
                App.ComponentHolder111.Invoke(this.selectedItem),
                App.AppSettings.CurrentLabel,
                (StringComparison)App.Constants.GetResourceId(35764)))
        {
            hostname = App.AppSettings.CurrentLabel;
        }
        else
        {
            return;
        }
    }

    // From here on the host is fixed, and hostname2 is the value passed to the query.
    string hostname2 = hostname;
    // OUCount is overwritten from the grid after binding, so its starting value only remains when
    // the load throws, and then the status shows the error instead.
    int OUCount = App.Constants.GetResourceId(35768);
    // iCount is a running counter that is advanced once per row inside the row loop.
    int iCount = App.Constants.GetResourceId(35772);

    // The column names added below are the same resource keys later used to fill rows and to find
    // grid columns, so a key must match in every place it is used.
    DataTable dt = App.Holder1012.Call();

    // The first column's type comes from ColumnAttributeFactory, while the other four get their
    // type through QueueHolder from a type handle.
    DataColumn Column = App.Holder48.Invoke(
        App.StaticHolder030.Invoke(dt),
        App.ResourceStrings.GetKey(6583),
        App.ColumnAttributeFactory.Call(
            App.ResourceStrings.GetKey(6594)));

    DataColumn Column2 = App.Holder48.Invoke(
        App.StaticHolder030.Invoke(dt),
        App.ResourceStrings.GetKey(10902),
        App.QueueHolder.Call(
            App.StringHandleGetter.GetStringTypeHandle()));

    DataColumn Column3 = App.Holder48.Invoke(
        App.StaticHolder030.Invoke(dt),
        App.ResourceStrings.GetKey(122824),
        App.QueueHolder.Call(
            App.NumberTypeInfo.GetTypeHandle()));

    DataColumn Column4 = App.Holder48.Invoke(
        App.StaticHolder030.Invoke(dt),
        App.ResourceStrings.GetKey(942),
        App.QueueHolder.Call(
            App.StringHandleGetter.GetStringTypeHandle()));

    DataColumn Column5 = App.Holder48.Invoke(
        App.StaticHolder030.Invoke(dt),
        App.ResourceStrings.GetKey(122855),
        App.QueueHolder.Call(
            App.StringHandleGetter.GetStringTypeHandle()));

    // A new PageSource replaces any loader from an earlier load before paging is refreshed.
    this.Loader =
        new MainForm.PageSource();
    this.Loader.RefreshPaging();
    this.ConfigureToolbar();

    System.Windows.Forms.DataGridView dataGridView1 =
        this.resultsGrid3;
    App.SharedInstanceHolder014.Invoke(
        App.InstanceHolder121.Invoke(dataGridView1)
    );

    // The filter text is cleared so a new load does not start out filtered by a previous search.
    this.FilterText2 = "";

    App.GridAutoSizer.Invoke(dataGridView1, (System.Windows.Forms.DataGridViewAutoSizeRowsMode)App.Constants.GetResourceId(35776));

    // The timer restarts just before the query, so the timing message at the end covers both the
    // query and the grid setup.
    App.ExecutionTimer.RestartTimer();

    // The load button is changed here, and the call after the catch sets it again on both the
    // success and the failure path.
    App.SelfHolder08.Invoke(this.loadButton,
        App.Constants.GetResourceId(35780) != 0);

    App.StatusTextSetter.Invoke(this.statusLabel3, "");

    this.SetStatusText(
        App.ResourceStrings.GetKey(122874),
        App.ColorFactory.Call());

    App.Holder1132.Invoke(
        this.messageLabel,
        App.ColorFactory.Call());

    App.ControlTextSetter.Invoke(
        this.messageLabel,
        App.ResourceStrings.GetKey(103077));
    // Any exception from the query, the row loop or the grid setup is shown to the user here, so the
    // message label, status text and load button below are still reset after a failure.
    string loadError = null;
    try
    {
        // The query runs against hostname2 with two resource-string arguments and a flag taken
        // from a constant.
        ManagementObjectCollection managementObjectCollection =
            App.LicenseManager.QueryWmi(
                hostname2,
                App.ResourceStrings.GetKey(122967),
                App.ResourceStrings.GetKey(122982),
                App.Constants.GetResourceId(35784) != 0);

        ManagementObjectCollection.ManagementObjectEnumerator enumerator =
            App.CursorHolder.Invoke(managementObjectCollection);
        // The inner finally releases the enumerator through Holder143 even when a row throws, and
        // the exception then reaches the outer catch.
        try
        {
            while (App.EnumeratorCursor.Invoke(enumerator))
            {
                ManagementObject managementObject2 =
                    App.ManagementObjectCast.CastToManagementObject(
                        App.StaticHolder040.Invoke(enumerator));

                DataRow dataRow = App.RowCreator.Invoke(dt);

                // iCount is increased inside the argument before it is formatted, so with a start
                // S and a step K the rows get S+K, S+2K, S+3K and so on.
                App.RowValues.Invoke(
                    dataRow,
                    App.ResourceStrings.GetKey(6583),
                    App.ExplorerSlot114.Call(
                        App.ResourceStrings.GetKey(2774),
                        (object)(iCount = iCount +
                             App.Constants.GetResourceId(35788))));

                App.RowValues.Invoke(
                    dataRow,
                    App.ResourceStrings.GetKey(10902),
                    App.PropertyReader.Invoke(
                        managementObject2,
                        App.ResourceStrings.GetKey(33937)));

                // The third column is filled only when the property is not null; otherwise that
                // field is left unset in the row.
                if (App.PropertyReader.Invoke(
                        managementObject2,
                        App.ResourceStrings.GetKey(123059)) != null)
                {
                    // The same property is read a second time here and converted through BlockPool
                    // and InstanceHolder1072 into a DateTime.
                    DateTime dateTime = App.InstanceHolder1072.Call(
                        App.BlockPool.Invoke(
                            App.PropertyReader.Invoke(
                                managementObject2,
                                App.ResourceStrings.GetKey(123059))));

                    App.RowValues.Invoke(
                        dataRow,
                        App.ResourceStrings.GetKey(122824),
                        (object)dateTime);
                }

                App.RowValues.Invoke(
                    dataRow,
                    App.ResourceStrings.GetKey(942),
                    App.PropertyReader.Invoke(
                        managementObject2,
                        App.ResourceStrings.GetKey(942)));

                // The fifth column holds one of two resource strings, chosen by whether the
                // converted property matches a key under ExplorerSlot110.
                App.RowValues.Invoke(
                    dataRow,
                    App.ResourceStrings.GetKey(122855),
                    App.ExplorerSlot110.Call(
                        App.BlockPool.Invoke(
                            App.PropertyReader.Invoke(
                                managementObject2,
                                App.ResourceStrings.GetKey(123084))),
                        App.ResourceStrings.GetKey(1827))
                    ? App.ResourceStrings.GetKey(123125)
                    : App.ResourceStrings.GetKey(74569)
                );

                // A row is added to the table only after all its fields have been set.
                App.ConfigLedger.Invoke(
                    App.InstanceHolder08.Invoke(dt),
                    dataRow);
            }
        }
        finally
        {
            if (enumerator != null)
            {
                App.Holder143.Invoke(enumerator);
            }
        }

        // Each load creates a new Bindings object over dt, and the grid and navigator share it so
        // that they track the same position.
        this.Bindings =
            App.DataTableFactory.Call();

        App.DataSourceBinder.Invoke(this.Bindings, dt);

        App.GridDataSourceSetter.Invoke(
            this.resultsGrid3,
            this.Bindings);

        App.SelfHolder512.Invoke(
            this.navigator2,
            this.Bindings);

        // The count is taken from the grid after binding, so it reflects what the grid shows, and
        // the final status message reports it.
        OUCount = App.RecordFile.Invoke(
            App.SelfHolder30.Invoke(dataGridView1)
        );

        // Everything in this block, including the paging call and the cell-click handling, runs
        // only when the count exceeds the threshold. Otherwise the panels, sort and column modes
        // are left as they were.
        if (OUCount > App.Constants.GetResourceId(35792))
        {
            App.ControlEnabler.Invoke(dataGridView1, App.Constants.GetResourceId(35796) != 0);

            App.SelfHolder162.Invoke(
                App.ColumnAccessor.Invoke(dataGridView1),
                App.Constants.GetResourceId(35800));

            App.ControlEnabler.Invoke(this.FilterPanel,
                App.Constants.GetResourceId(35804) != 0);

            App.ControlEnabler.Invoke(this.FooterPanel2,
                App.Constants.GetResourceId(35808) != 0);

            App.ControlEnabler.Invoke(this.GridPanel,
                App.Constants.GetResourceId(35812) != 0);

            App.ControlEnabler.Invoke(this.footerPanel,
                App.Constants.GetResourceId(35816) != 0);

            // SortColumn is set to the second column's key, and ColumnResolver uses that key to
            // find the column to sort by.
            this.SortColumn =
                App.ResourceStrings.GetKey(10902);

            var boundCol =
                App.RowAccessor.Invoke(
                    App.InstanceHolder121.Invoke(dataGridView1),
                    App.Constants.GetResourceId(35820)
                );

            // The loop's starting row is one of two constants, chosen by comparing the converted
            // value from boundCol against a resource key.
            int num3 = App.ExplorerSlot110.Call(
                App.BlockPool.Invoke(
                    App.StaticHolder058.Invoke(boundCol)),
                App.ResourceStrings.GetKey(3070)
            ) ? App.Constants.GetResourceId(35828) : App.Constants.GetResourceId(35824);

            int rowCount4 = App.RowCountGetter.Invoke(dataGridView1);
            int num4 = num3;
            // Starting at num3, every row at the constant stride gets SelfHolder392's value
            // applied to the item built from it.
            for (int row = num4; row < rowCount4; row += App.Constants.GetResourceId(35832))
            {
                App.InstanceHolder040.Invoke(
                    App.ItemCreator.Invoke(
                        App.InstanceHolder015.Invoke(
                            App.RowAccessor.Invoke(
                                App.InstanceHolder121.Invoke(dataGridView1),
                                row)
                        )
                    ),
                    App.SelfHolder392.Call());
            }

            // flag depends only on whether the grid has a selected item, and the sort below runs
            // only when that choice gives zero.
            bool flag = (App.SelectedItemGetter.Invoke(dataGridView1) != null
                ? App.Constants.GetResourceId(35840)
                : App.Constants.GetResourceId(35836)) != 0;
            if (!flag)
            {
                App.SortApplier.Invoke(
                    dataGridView1,
                    App.ColumnResolver.Invoke(
                        App.InstanceHolder121.Invoke(dataGridView1),
                        this.SortColumn
                    ),
                    (System.ComponentModel.ListSortDirection)App.Constants.GetResourceId(35844)
);
            }

            // When the grid has a selected item, the item built from it gets
            // AscendingSortProvider's value.
            if (App.SelectedItemGetter.Invoke(dataGridView1) != null)
            {
                App.InstanceHolder040.Invoke(
                    App.ItemCreator.Invoke(
                        App.InstanceHolder015.Invoke(
                            App.SelectedItemGetter.Invoke(dataGridView1)
                        )
                    ),
                    App.AscendingSortProvider.Call());
            }

            App.BinderHolder.Invoke(
                App.ColumnResolver.Invoke(
                    App.InstanceHolder121.Invoke(dataGridView1),
                    App.ResourceStrings.GetKey(6583)
                ),
                App.Constants.GetResourceId(35848) != 0
            );

            // Each column is looked up by the same key used for its DataTable column and gets its
            // own autosize mode.
            App.ClockFace.Invoke(
                App.ColumnResolver.Invoke(
                    App.InstanceHolder121.Invoke(dataGridView1),
                    App.ResourceStrings.GetKey(10902)
                ),
                (System.Windows.Forms.DataGridViewAutoSizeColumnMode)App.Constants.GetResourceId(35852)
            );

            App.ClockFace.Invoke(
                App.ColumnResolver.Invoke(
                    App.InstanceHolder121.Invoke(dataGridView1),
                    App.ResourceStrings.GetKey(122824)
                ),
                (System.Windows.Forms.DataGridViewAutoSizeColumnMode)App.Constants.GetResourceId(35856)
            );

            // A resource string is applied to the date column through StaticHolder091.
            App.SelfHolder242.Invoke(
                App.StaticHolder091.Invoke(
                    App.ColumnResolver.Invoke(
                        App.InstanceHolder121.Invoke(dataGridView1),
                        App.ResourceStrings.GetKey(122824)
                    )
                ),
                App.ResourceStrings.GetKey(9817)
            );

            App.ClockFace.Invoke(
                App.ColumnResolver.Invoke(
                    App.InstanceHolder121.Invoke(dataGridView1),
                    App.ResourceStrings.GetKey(942)
                ),
                (System.Windows.Forms.DataGridViewAutoSizeColumnMode)App.Constants.GetResourceId(35860)
            );

            App.ClockFace.Invoke(
                App.ColumnResolver.Invoke(
                    App.InstanceHolder121.Invoke(dataGridView1),
                    App.ResourceStrings.GetKey(122855)
                ),
                (System.Windows.Forms.DataGridViewAutoSizeColumnMode)App.Constants.GetResourceId(35864)
            );

            // The paging loader gets its constant only after the grid is filled and laid out.
            App.SingletonHolder109.Invoke(this.Loader,
                                          App.Constants.GetResourceId(35868));
            // The form's own cell-click handler runs once, with an argument that
            // SharedInstanceHolder087 builds from two constants.
            this.HandleCellClick(dataGridView1,
                App.SharedInstanceHolder087.Call(
                    App.Constants.GetResourceId(35872),
                    App.Constants.GetResourceId(35876)
                )
            );
        }
    }
    catch (Exception ex)
    {
        // The message is kept so the status label shows the error in place of the timing message.
        loadError = ex.Message;
        MessageBox.Show(this, ex.Message);
    }

    // The cleanup from here on runs after both a successful and a failed load.
    App.ControlTextSetter.Invoke(
        this.messageLabel,
        "");

    // The status shows the error text if there was one, otherwise ExecutionTimer's message built
    // from OUCount.
    App.StatusTextSetter.Invoke(
        this.statusLabel3,
        loadError != null ? loadError : App.ExecutionTimer.BuildTimingMessage(OUCount));

    App.SelfHolder08.Invoke(
        this.loadButton,
        App.Constants.GetResourceId(35880) != 0);

    bool f1;
    // SecondarySearchBox is checked before selectedItem, so at most one ComponentHolder084 call
    // runs.
    if (App.StaticHolder059.Invoke(this.SecondarySearchBox))
    {
        f1 = App.ComponentHolder084.Invoke(
            this.SecondarySearchBox.Value2);
    }
    else if (App.StaticHolder059.Invoke(this.selectedItem))
    {
        bool f2 = App.ComponentHolder084.Invoke(
            this.selectedItem.Value2);
    }

    // The final status text is set last, after the load button and status label have been updated.
    this.SetStatusText(
        App.ResourceStrings.GetKey(29012),
        App.Captions.Call());

        }
    }
}
