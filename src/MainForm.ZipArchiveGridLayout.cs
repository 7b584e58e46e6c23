using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class GridDownloadState
        {
            public void BuildLayout()
            {
                // The phase is set to idle before any status check, so it is reset even when
                // nothing gets bound.
                Owner.cancellationSource = LoadPhases.Idle;
                if (TaskStatus2.Invoke(PendingTask) == Ints.Get(106012))
                {
                    SelfHolder08.Invoke(Owner.browseButton2, Ints.Get(106016) != 0);
                }

                if (TaskStatus2.Invoke(PendingTask) != Ints.Get(106020))
                {
                    // The binding is built and given its table before it is assigned. GridView and
                    // Owner.navigator then share the same Owner.Bindings object.
                    Owner.Bindings = DataTableFactory.Create();
                    DataSourceBinder.Invoke(Owner.Bindings, Downloader.Table);
                    GridDataSourceSetter.Invoke(GridView, Owner.Bindings);
                    SelfHolder512.Invoke(Owner.navigator, Owner.Bindings);
                    // The count is read from the grid after the data source is set, so it reflects
                    // the table that was just bound.
                    int rowCount = SharedInstanceHolder052.Invoke(GridView);
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(rowCount));
                    if (rowCount > Ints.Get(106024))
                    {
                        Owner.ShouldRetry = Ints.Get(106028) != 0;
                        SelfHolder08.Invoke(Owner.pageSizeBox, Ints.Get(106032) != 0);
                        SelfHolder08.Invoke(Owner.domainComboBox, Ints.Get(106036) != 0);
                        SelfHolder08.Invoke(Owner.driveComboBox, Ints.Get(106040) != 0);
                        SelfHolder08.Invoke(Owner.exclusionTypeComboBox, Ints.Get(106044) != 0);
                        SelfHolder08.Invoke(Owner.browseButton2, Ints.Get(106048) != 0);
                        Enabling.Invoke(GridView, Ints.Get(106052) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(GridView), Ints.Get(106056));
                        Owner.SortColumn = ResourceStrings.GetKey(6621);
                        // The row count is read again from GridView here instead of reusing
                        // rowCount. It is boxed to object as the last argument to
                        // ExplorerSlot15.Create.
                        ControlTextSetter.Invoke(Owner.optionsGroup3, ExplorerSlot15.Create(ResourceStrings.GetKey(417623), Source, (object)SharedInstanceHolder052.Invoke(GridView)));

                        // The column collection is fetched once, and every later ColumnResolver
                        // lookup by resource key uses it.
                        var columns = InstanceHolder121.Invoke(GridView);

                        var column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6583));
                        BinderHolder.Invoke(column, Ints.Get(106060) != 0);

                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6621));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(32970));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.Get(106064));

                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6638));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(415099));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.Get(106068));

                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6655));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(417736));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.Get(106072));

                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6672));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(404814));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.Get(106076));

                        // Each styled column gets its own result from SharedHolder141.Create
                        // instead of reusing one style variable. An alignment set for one column
                        // is therefore not written onto the previous column's style object.
                        DataGridViewCellStyle cellStyle = SharedHolder141.Create();
                        AlignmentSetter.Invoke(cellStyle, (DataGridViewContentAlignment)Ints.Get(106080));
                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6697));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(417745));
                        ExplorerSlot16.Invoke(column, cellStyle);
                        SelfHolder242.Invoke(StaticHolder091.Invoke(column), ResourceStrings.GetKey(385158));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.Get(106084));

                        cellStyle = SharedHolder141.Create();
                        AlignmentSetter.Invoke(cellStyle, (DataGridViewContentAlignment)Ints.Get(106088));
                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6712));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(415080));
                        ExplorerSlot16.Invoke(column, cellStyle);
                        SelfHolder242.Invoke(StaticHolder091.Invoke(column), ResourceStrings.GetKey(385158));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.Get(106092));

                        cellStyle = SharedHolder141.Create();
                        AlignmentSetter.Invoke(cellStyle, (DataGridViewContentAlignment)Ints.Get(106096));
                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6729));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(417762));
                        ExplorerSlot16.Invoke(column, cellStyle);
                        SelfHolder242.Invoke(StaticHolder091.Invoke(column), ResourceStrings.GetKey(385158));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.Get(106100));

                        cellStyle = SharedHolder141.Create();
                        AlignmentSetter.Invoke(cellStyle, (DataGridViewContentAlignment)Ints.Get(106104));
                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6746));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(417781));
                        ExplorerSlot16.Invoke(column, cellStyle);
                        SelfHolder242.Invoke(StaticHolder091.Invoke(column), ResourceStrings.GetKey(417802));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.Get(106108));

                        cellStyle = SharedHolder141.Create();
                        AlignmentSetter.Invoke(cellStyle, (DataGridViewContentAlignment)Ints.Get(106112));
                        // The last four columns get only a style and an auto-size mode. They get
                        // no SelfHolder322 call and no SelfHolder242 call.
                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6765));
                        ExplorerSlot16.Invoke(column, cellStyle);
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.Get(106116));

                        cellStyle = SharedHolder141.Create();
                        AlignmentSetter.Invoke(cellStyle, (DataGridViewContentAlignment)Ints.Get(106120));
                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6778));
                        ExplorerSlot16.Invoke(column, cellStyle);
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.Get(106124));

                        cellStyle = SharedHolder141.Create();
                        AlignmentSetter.Invoke(cellStyle, (DataGridViewContentAlignment)Ints.Get(106128));
                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(942));
                        ExplorerSlot16.Invoke(column, cellStyle);
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.Get(106132));

                        cellStyle = SharedHolder141.Create();
                        AlignmentSetter.Invoke(cellStyle, (DataGridViewContentAlignment)Ints.Get(106136));
                        column = ColumnResolver.Invoke(columns, ResourceStrings.GetKey(6789));
                        ExplorerSlot16.Invoke(column, cellStyle);
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Ints.Get(106140));

                        // This runs only after all columns are configured. The size passed is
                        // built from two Ints entries.
                        Owner.AdjustGridSize(GridView, SharedInstanceHolder087.Create(Ints.Get(106144), Ints.Get(106148)));
                    }
                    else
                    {
                        // For results at or below the threshold, ShouldRetry gets its value from a
                        // different entry, and the columns keep their current settings.
                        Owner.ShouldRetry = Ints.Get(106152) != 0;
                    }

                    // These panel and button states are applied whenever binding happened,
                    // whichever side of the threshold the row count fell on.
                    Enabling.Invoke(Owner.topPanel, Ints.Get(106156) != 0);
                    Enabling.Invoke(Owner.bottomPanel2, Ints.Get(106160) != 0);
                    Enabling.Invoke(Owner.bottomPanel, Ints.Get(106164) != 0);
                    Enabling.Invoke(Owner.rightPanel2, Ints.Get(106168) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Ints.Get(106172) != 0);
                }

                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Create());
            }
        }
    }
}
