/*
 * Configures the local users grid once its data is available. ConfigureGrid resets the owner
 * form's load state and its progress and pager controls, then compares the result of HashRing on
 * LoadTask against two resource ids. If the data branch is taken, it binds Table through a new
 * Owner.Bindings object to the grid and the navigator. When the row count passes a threshold, it
 * also sorts the grid and sets per-column options through ColumnAt. The page-size box and the
 * status text are set on every path.
 */
namespace App {
    public sealed partial class MainForm : System.Windows.Forms.Form {
        private sealed partial class GridSetup {
            /// <summary>
            /// Turns a numeric name key into a string with ResourceStrings.GetKey, then resolves it
            /// against the collection InstanceHolder121 returns for Grid. Every per-column call in
            /// ConfigureGrid goes through this helper.
            /// </summary>
            private System.Windows.Forms.DataGridViewColumn ColumnAt(int nameKey) {
                return ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(nameKey));
            }

            public void ConfigureGrid() {
                // Resets cancellationSource to LoadPhases.Idle before any control changes, so the
                // owner form's load state is set first.
                Owner.cancellationSource = LoadPhases.Idle;
                LoginForm.Invoke(Owner.progressBar, Constants.GetResourceId(93200));
                ControlVisibility.Invoke(Owner.progressBar, Constants.GetResourceId(93204) != 0);
                Owner.Pager.isVisible = Constants.GetResourceId(93208) != 0;
                ControlEnabler.Invoke(Owner.Pager, Constants.GetResourceId(93212) != 0);
                // This test and the one below compare the same LoadTask result against different
                // resource ids, so either block, both or neither may run.
                if (HashRing.Invoke(LoadTask) == Constants.GetResourceId(93216)) {
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(93220) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(93224) != 0);
                }
                if (HashRing.Invoke(LoadTask) != Constants.GetResourceId(93228)) {
                    // Owner.Bindings is replaced before the grid and the navigator receive it, so
                    // both share the same new binding object over Table.
                    Owner.Bindings = DataTableFactory.Create();
                    DataSourceBinder.Invoke(Owner.Bindings, Table);
                    GridDataSourceSetter.Invoke(Grid, Owner.Bindings);
                    SelfHolder512.Invoke(Owner.navigator, Owner.Bindings);
                    // RowCount is stored in a field and read twice below: once for the timing
                    // message and once for the layout threshold.
                    RowCount = SharedInstanceHolder052.Invoke(Grid);
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(RowCount));
                    // All sorting and column layout below runs only when RowCount exceeds this id.
                    // Otherwise control skips to the button states.
                    if (RowCount > Constants.GetResourceId(93232)) {
                        ControlEnabler.Invoke(Grid, Constants.GetResourceId(93236) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(Grid), Constants.GetResourceId(93240));
                        ControlEnabler.Invoke(Owner.topPanel, Constants.GetResourceId(93244) != 0);
                        ControlEnabler.Invoke(Owner.bottomPanel2, Constants.GetResourceId(93248) != 0);
                        ControlEnabler.Invoke(Owner.bottomPanel, Constants.GetResourceId(93252) != 0);
                        ControlEnabler.Invoke(Owner.rightPanel2, Constants.GetResourceId(93256) != 0);
                        // Owner.SortColumn is the name that ColumnAt(50918) also resolves, so the
                        // sort below and the auto-size setting on that column refer to the same
                        // column.
                        Owner.SortColumn = ResourceStrings.GetKey(50918);
                        // The start row is one of two resource ids, chosen by the result of
                        // ExplorerSlot110.Create on the row at index 93260 and the key 3070.
                        int firstRow = ExplorerSlot110.Create(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(93260)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(93268) : Constants.GetResourceId(93264);
                        int rowTotal, rowIndex;
                        // rowTotal is read once before the loop, so rows added by the body are not
                        // visited. If firstRow is already at or past rowTotal, the body never
                        // runs.
                        for (rowTotal = RowCountGetter.Invoke(Grid), rowIndex = firstRow; rowIndex < rowTotal; rowIndex += Constants.GetResourceId(93272)) {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), rowIndex))), SelfHolder392.Create());
                        }
                        // Whether the selected item is null picks one of two resource ids, and the
                        // flag comes from that id, not from the null test alone.
                        bool hasSelection = (byte)(SelectedItemGetter.Invoke(Grid) != null ? Constants.GetResourceId(93280) : Constants.GetResourceId(93276)) != 0;
                        if (!hasSelection) {
                            // Sorts by the column named in Owner.SortColumn, with the direction
                            // cast from a resource id.
                            SortApplier.Invoke(Grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), Owner.SortColumn), (System.ComponentModel.ListSortDirection)Constants.GetResourceId(93284));
                        }
                        // The selection is read again here rather than reusing hasSelection, so
                        // this call sees the selection as it stands after any sort above.
                        if (SelectedItemGetter.Invoke(Grid) != null) {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(Grid))), AscendingSortProvider.Create());
                        }
                        // These three columns each get only a boolean through BinderHolder. They
                        // receive no auto-size mode here.
                        BinderHolder.Invoke(ColumnAt(6583), Constants.GetResourceId(93288) != 0);
                        BinderHolder.Invoke(ColumnAt(51411), Constants.GetResourceId(93292) != 0);
                        BinderHolder.Invoke(ColumnAt(51459), Constants.GetResourceId(93296) != 0);
                        // From here on, most columns get a string key through SelfHolder322
                        // followed by an auto-size mode through ClockFace.
                        ClockFace.Invoke(ColumnAt(50918), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93300));
                        ClockFace.Invoke(ColumnAt(9800), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93304));
                        SelfHolder322.Invoke(ColumnAt(50935), ResourceStrings.GetKey(384701));
                        ClockFace.Invoke(ColumnAt(50935), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93308));
                        SelfHolder322.Invoke(ColumnAt(50950), ResourceStrings.GetKey(384722));
                        ClockFace.Invoke(ColumnAt(50950), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93312));
                        SelfHolder322.Invoke(ColumnAt(51010), ResourceStrings.GetKey(384745));
                        ClockFace.Invoke(ColumnAt(51010), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93316));
                        // Column 51027 gets only the SelfHolder322 call, with no auto-size mode.
                        SelfHolder322.Invoke(ColumnAt(51027), ResourceStrings.GetKey(384764));
                        SelfHolder322.Invoke(ColumnAt(51052), ResourceStrings.GetKey(384785));
                        ClockFace.Invoke(ColumnAt(51052), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93320));
                        // Column 51052 also gets a string key set on the object StaticHolder091
                        // returns for it.
                        SelfHolder242.Invoke(StaticHolder091.Invoke(ColumnAt(51052)), ResourceStrings.GetKey(9817));
                        SelfHolder322.Invoke(ColumnAt(50981), ResourceStrings.GetKey(384806));
                        ClockFace.Invoke(ColumnAt(50981), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93324));
                        SelfHolder322.Invoke(ColumnAt(384391), ResourceStrings.GetKey(384827));
                        ClockFace.Invoke(ColumnAt(384391), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93328));
                        SelfHolder322.Invoke(ColumnAt(51123), ResourceStrings.GetKey(384854));
                        ClockFace.Invoke(ColumnAt(51123), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93332));
                        SelfHolder322.Invoke(ColumnAt(51156), ResourceStrings.GetKey(384875));
                        ClockFace.Invoke(ColumnAt(51156), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93336));
                        SelfHolder322.Invoke(ColumnAt(51100), ResourceStrings.GetKey(384896));
                        ClockFace.Invoke(ColumnAt(51100), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93340));
                        SelfHolder322.Invoke(ColumnAt(51291), ResourceStrings.GetKey(384925));
                        ClockFace.Invoke(ColumnAt(51291), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93344));
                        SelfHolder322.Invoke(ColumnAt(51328), ResourceStrings.GetKey(384954));
                        ClockFace.Invoke(ColumnAt(51328), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93348));
                        SelfHolder322.Invoke(ColumnAt(51359), ResourceStrings.GetKey(384977));
                        ClockFace.Invoke(ColumnAt(51359), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93352));
                        SelfHolder322.Invoke(ColumnAt(51201), ResourceStrings.GetKey(385002));
                        ClockFace.Invoke(ColumnAt(51201), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93356));
                        SelfHolder322.Invoke(ColumnAt(51254), ResourceStrings.GetKey(385037));
                        ClockFace.Invoke(ColumnAt(51254), (System.Windows.Forms.DataGridViewAutoSizeColumnMode)Constants.GetResourceId(93360));
                        // Passes the two ids as arguments to SharedInstanceHolder087.Create, and
                        // hands the result to SelectGridCell once all columns are set.
                        Owner.SelectGridCell(Grid, SharedInstanceHolder087.Create(Constants.GetResourceId(93364), Constants.GetResourceId(93368)));
                    }
                    // These button states are set whether or not the row threshold was passed. If
                    // the first LoadTask block also ran, these calls are the last ones made for
                    // both buttons.
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(93372) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(93376) != 0);
                }
                // Runs on every path, including when neither LoadTask comparison matched.
                SelfHolder08.Invoke(Owner.pageSizeBox, Constants.GetResourceId(93380) != 0);
                // Setting the status text is the last step on every path.
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Create());
            }
        }
    }
}
