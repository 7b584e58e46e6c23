namespace App
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private void LoadGrid2()
        {
            string hostName;
            DataTable table;
            DataGridView grid;
            int rowCount, startRow, rowTotal, row;
            bool hasSelection;
            if (cancellationSource != null)
            {
                Holder18.Invoke(HintLabel2, new Action(NotifyLoadInProgress));
                return;
            }
            hostName = ComponentHolder111.Invoke(filterOptionsTextBox);
            table = Holder1012.Call();
            Holder48.Invoke(StaticHolder030.Invoke(table), ResourceStrings.GetKey(6583), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(table), ResourceStrings.GetKey(42913), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(table), ResourceStrings.GetKey(141292), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(table), ResourceStrings.GetKey(9452), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(table), ResourceStrings.GetKey(161261), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(table), ResourceStrings.GetKey(161468), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(table), ResourceStrings.GetKey(161497), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Loader = new MainForm.PageSource();
            Loader.RefreshPaging();
            ConfigureToolbar();
            grid = resultGrid;
            SharedInstanceHolder014.Invoke(InstanceHolder121.Invoke(grid));
            FilterText2 = "";
            GridAutoSizer.Invoke(grid, (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(45092));
            ExecutionTimer.RestartTimer();
            SelfHolder08.Invoke(loadButton, Constants.GetResourceId(45100) != 0);
            StatusTextSetter.Invoke(statusLabel3, "");
            InstanceHolder17.Invoke(countLabel2, ColorFactory.Call());
            StatusTextSetter.Invoke(countLabel2, ResourceStrings.GetKey(161512));
            ControlEnabler.Invoke(leftPanel, Constants.GetResourceId(45104) != 0);
            ControlEnabler.Invoke(filterPanel, Constants.GetResourceId(45108) != 0);
            ControlEnabler.Invoke(fourthPanel, Constants.GetResourceId(45112) != 0);
            ControlEnabler.Invoke(logListPanel, Constants.GetResourceId(45116) != 0);
            SelfHolder88.Invoke(leftPanel, TextColor);
            MainForm.AddressConverter.QueryDnsRecords(hostName, table, grid, HintLabel2);
            Bindings = DataTableFactory.Call();
            DataSourceBinder.Invoke(Bindings, table);
            GridDataSourceSetter.Invoke(grid, Bindings);
            SelfHolder512.Invoke(logNavigator, Bindings);
            rowCount = SharedInstanceHolder052.Invoke(grid);
            StatusTextSetter.Invoke(statusLabel3, ExecutionTimer.BuildTimingMessage(rowCount));
            if (rowCount > Constants.GetResourceId(45120))
            {
                ControlEnabler.Invoke(grid, Constants.GetResourceId(45124) != 0);
                SelfHolder162.Invoke(ColumnAccessor.Invoke(grid), Constants.GetResourceId(45128));
                ControlEnabler.Invoke(leftPanel, Constants.GetResourceId(45132) != 0);
                ControlEnabler.Invoke(filterPanel, Constants.GetResourceId(45136) != 0);
                ControlEnabler.Invoke(fourthPanel, Constants.GetResourceId(45140) != 0);
                ControlEnabler.Invoke(logListPanel, Constants.GetResourceId(45144) != 0);
                SortColumn = ResourceStrings.GetKey(141292);
                startRow = ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(grid), Constants.GetResourceId(45148)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(45156) : Constants.GetResourceId(45152);
                for (rowTotal = RowCountGetter.Invoke(grid), row = startRow; row < rowTotal; row += Constants.GetResourceId(45160))
                {
                    InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(grid), row))), SelfHolder392.Call());
                }
                hasSelection = (SelectedItemGetter.Invoke(grid) != null ? Constants.GetResourceId(45168) : Constants.GetResourceId(45164)) != 0;
                if (!hasSelection)
                {
                    SortApplier.Invoke(grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), SortColumn), (ListSortDirection)Constants.GetResourceId(45172));
                }
                if (SelectedItemGetter.Invoke(grid) != null)
                {
                    InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(grid))), AscendingSortProvider.Call());
                }
                BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(45176) != 0);
                ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(42913)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(45180));
                ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(141292)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(45184));
                ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(9452)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(45188));
                ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(161261)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(45192));
                ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(161468)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(45196));
                ClockFace.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(grid), ResourceStrings.GetKey(161497)), (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(45200));
            }
            SelfHolder08.Invoke(loadButton, Constants.GetResourceId(45204) != 0);
            SelfHolder08.Invoke(browseButton2, Constants.GetResourceId(45208) != 0);
            SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
        }
        private void HandleSelectionChanged(object sender, System.EventArgs e)
        {
            if (ArgumentLength.Invoke(domainCombo) != Constants.GetResourceId(45212))
            {
                SelfHolder08.Invoke(FilterBox, Constants.GetResourceId(45216) != 0);
                SelfHolder792.Invoke(FilterBox, Constants.GetResourceId(45220));
                SelfHolder08.Invoke(logSummaryGroup, Constants.GetResourceId(45224) != 0);
                SelfHolder08.Invoke(directoryTarget, Constants.GetResourceId(45228) != 0);
                SelfHolder792.Invoke(directoryTarget, Constants.GetResourceId(45232));
                SelfHolder08.Invoke(logSourceGroup, Constants.GetResourceId(45236) != 0);
                ControlEnabler.Invoke(browseButton3, Constants.GetResourceId(45240) != 0);
                ControlEnabler.Invoke(detailsButton, Constants.GetResourceId(45244) != 0);
                ControlEnabler.Invoke(logoPicture2, Constants.GetResourceId(45248) != 0);
                SelfHolder88.Invoke(filterOptionsPanel, HighlightColor2);
                if (ExplorerSlot110.Call(BlockPool.Invoke(InstanceHolder1012.Invoke(domainCombo)), ResourceStrings.GetKey(137690)))
                {
                    ControlEnabler.Invoke(filterOptionsLabel, Constants.GetResourceId(45252) != 0);
                    ControlEnabler.Invoke(filterOptionsTextBox, Constants.GetResourceId(45256) != 0);
                    ComponentHolder084.Invoke(filterOptionsTextBox);
                    StaticHolder054.Invoke(filterOptionsTextBox, StaticHolder043.Invoke(ComponentHolder111.Invoke(filterOptionsTextBox)));
                    InstanceHolder087.Invoke(filterOptionsTextBox);
                }
                else
                {
                    ControlEnabler.Invoke(filterOptionsLabel, Constants.GetResourceId(45260) != 0);
                    ControlEnabler.Invoke(filterOptionsTextBox, Constants.GetResourceId(45264) != 0);
                }
            }
            SelfHolder08.Invoke(loadButton, Constants.GetResourceId(45268) != 0);
            SelfHolder08.Invoke(browseButton2, Constants.GetResourceId(45272) != 0);
        }
        private void HandleInputKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((int)KeyHelper.Invoke(e) == Constants.GetResourceId(45276))
            {
                SingletonHolder48.Invoke(e, Constants.GetResourceId(45280) != 0);
                Holder1332.Invoke(e, Constants.GetResourceId(45284) != 0);
                ButtonHelper.Invoke(loadButton);
            }
        }
        private void HandleInputTextChanged(object sender, System.EventArgs e)
        {
            if (StaticHolder059.Invoke(logNotesText))
            {
                if (EmptyChecker.Call(ComponentHolder111.Invoke(logNotesText), string.Empty))
                {
                    SelfHolder04.Invoke(logNotesText);
                    ComponentHolder106.Invoke(logNotesText);
                    InstanceHolder087.Invoke(logNotesText);
                    return;
                }
            }
            if (StaticHolder059.Invoke(outputBox2))
            {
                if (EmptyChecker.Call(ComponentHolder111.Invoke(outputBox2), string.Empty))
                {
                    SelfHolder04.Invoke(outputBox2);
                    ComponentHolder106.Invoke(outputBox2);
                    InstanceHolder087.Invoke(outputBox2);
                }
            }
        }
    }
}
