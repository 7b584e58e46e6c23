using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class SearchState2
        {
            public void PopulateGrid()
            {
                // The owner takes the cancellation source before any controls change, so a cancel
                // during the rest of the update uses the current source.
                Owner.cancellationSource = Holder44.TokenSource;
                LoginForm.Invoke(Owner.progressBar, Constants.GetResourceId(97900));
                ControlVisibility.Invoke(Owner.progressBar, Constants.GetResourceId(97904) != 0);
                Owner.Options2.IsBusy = Constants.GetResourceId(97908) != 0;
                ControlEnabler.Invoke(Owner.Options2, Constants.GetResourceId(97912) != 0);
                // The load and browse buttons are set only for this count result. The general case
                // is handled after both branches.
                if (HashRing.Invoke(CountTask) == Constants.GetResourceId(97916))
                {
                    SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(97920) != 0);
                    SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(97924) != 0);
                    SelfHolder08.Invoke(Owner.browseButton, Constants.GetResourceId(97928) != 0);
                }
                // Grid setup is skipped for this count result, but the button reset at the end
                // still runs.
                if (HashRing.Invoke(CountTask) != Constants.GetResourceId(97932))
                {
                    int rowCount = RowCounter.Invoke(InstanceHolder08.Invoke(ResultTable));
                    StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(rowCount));
                    // The grid is enabled, bound and laid out only when the row count is above the
                    // threshold. Otherwise only the timing status is shown.
                    if (rowCount > Constants.GetResourceId(97936))
                    {
                        ControlEnabler.Invoke(Grid, Constants.GetResourceId(97940) != 0);
                        SelfHolder162.Invoke(ColumnAccessor.Invoke(Grid), Constants.GetResourceId(97944));
                        ControlEnabler.Invoke(Owner.topPanel, Constants.GetResourceId(97948) != 0);
                        ControlEnabler.Invoke(Owner.bottomPanel2, Constants.GetResourceId(97952) != 0);
                        ControlEnabler.Invoke(Owner.bottomPanel, Constants.GetResourceId(97956) != 0);
                        ControlEnabler.Invoke(Owner.rightPanel2, Constants.GetResourceId(97960) != 0);
                        Owner.SortColumn = ResourceStrings.GetKey(6621);
                        // Each populate creates a new binding source. It is bound to ResultTable
                        // first, then given to both the grid and the navigator, so they share one
                        // source.
                        Owner.Bindings = DataTableFactory.Call();
                        DataSourceBinder.Invoke(Owner.Bindings, ResultTable);
                        GridDataSourceSetter.Invoke(Grid, Owner.Bindings);
                        SelfHolder512.Invoke(Owner.navigator, Owner.Bindings);
                        // The start row for the loop depends on whether the text of one column
                        // matches a resource key.
                        int startIndex = ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(97964)))), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(97972) : Constants.GetResourceId(97968);
                        int limit, index;
                        // The row limit is read once before the loop, so rows added during the
                        // loop are not visited.
                        for (limit = RowCountGetter.Invoke(Grid), index = startIndex; index < limit; index += Constants.GetResourceId(97976))
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), index))), SelfHolder392.Call());
                        }
                        // The sort is applied only when the grid has no selected item, so an
                        // existing selection is not moved by a reorder.
                        bool skipSort = (byte)(SelectedItemGetter.Invoke(Grid) != null ? Constants.GetResourceId(97984) : Constants.GetResourceId(97980)) != 0;
                        if (!skipSort)
                        {
                            SortApplier.Invoke(Grid, ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), Owner.SortColumn), (ListSortDirection)Constants.GetResourceId(97988));
                        }
                        // This checks the selection again after the sort step, because the sort
                        // could have run and changed what is selected.
                        if (SelectedItemGetter.Invoke(Grid) != null)
                        {
                            InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(Grid))), AscendingSortProvider.Call());
                        }
                        BinderHolder.Invoke(ColumnResolver.Invoke(InstanceHolder121.Invoke(Grid), ResourceStrings.GetKey(6583)), Constants.GetResourceId(97992) != 0);
                        DataGridViewColumn column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(97996));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(6621));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(98000));
                        column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(98004));
                        SelfHolder322.Invoke(column, ResourceStrings.GetKey(6638));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(98008));
                        column = RowAccessor.Invoke(InstanceHolder121.Invoke(Grid), Constants.GetResourceId(98012));
                        ClockFace.Invoke(column, (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(98016));
                        SelfHolder133.Invoke(Grid, (ScrollBars)Constants.GetResourceId(98020));
                        Owner.UpdateGridStatus(Grid, SharedInstanceHolder087.Call(Constants.GetResourceId(98024), CurrentPageGetter.Invoke(Owner.Loader)));
                        SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(98028) != 0);
                    }
                }
                // These run on every path, whatever the count result, so the buttons and the drive
                // box always end in the same state after a load.
                SelfHolder08.Invoke(Owner.browseButton, Constants.GetResourceId(98032) != 0);
                SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(98036) != 0);
                SelfHolder08.Invoke(Owner.driveComboBox, Constants.GetResourceId(98040) != 0);
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
            }
        }

        private sealed class RowFilter
        {
            public string FilterText;
            public MainForm Owner;

            /// <summary>
            /// A row matches when the text of the cell named by FilterText meets the filter box
            /// text under the comparison mode taken from the constant.
            /// </summary>
            public bool MatchesRow(DataGridViewRow row)
            {
                return StringMatcher.Invoke(BlockPool.Invoke(TextEncoder.Invoke(CellAccessor.Invoke(DocumentLens.Invoke(row), FilterText))), ControlText.Invoke(Owner.recordFilterTextBox), (StringComparison)Constants.GetResourceId(98044));
            }
        }

        private sealed partial class LogQueryRunner
        {
            public List<string> PrimaryFields;
            public List<string> SecondaryFields;
            public List<string> Results;
            public string FirstQueryText;
            public string SecondQueryText;
            public string QueryText;
            public MainForm Owner;

            public int RunFirstQuery()
            {
                // A new log query COM object is created from the class ID on every run; none is
                // shared between runs.
                Interop.MSUtil.LogQueryClass logQuery = LogQueryCaster.Cast(ComActivator2.Call(TypeFromClsid.Call(new Guid(ResourceStrings.GetKey(402693)))));
                Interop.MSUtil.ILogRecordset recordset = RecordsetHolder.Recordset;
                Interop.MSUtil.ILogRecord record = LogSource.LogRecord;
                try
                {
                    // The query text comes from FirstQueryText. The recordset and record set
                    // before the try are replaced here and by each record read.
                    recordset = Holder134.Invoke(logQuery, FirstQueryText, ComponentHolder051.Payload);
                    while (!EndChecker.Invoke(recordset))
                    {
                        record = Holder1292.Invoke(recordset);
                        // The call site is built only on the first record that finds it null and
                        // is then kept in a static field, so later records and later runs reuse
                        // the same binder instead of rebuilding it.
                        if (MainForm.DynamicSites.FirstFieldSite == null)
                        {
                            int binderFlags = Constants.GetResourceId(98048);
                            string memberName = ResourceStrings.GetKey(403579);
                            Type contextType = QueueHolder.Call(ContextTypeProvider.Get());
                            CSharpArgumentInfo[] argumentInfos = ArgumentInfoArrayFactory.CreateArgumentInfoArray(Constants.GetResourceId(98052));
                            argumentInfos[Constants.GetResourceId(98056)] = Holder57.Call((CSharpArgumentInfoFlags)Constants.GetResourceId(98060), NameHolder.Value);
                            argumentInfos[Constants.GetResourceId(98064)] = Holder57.Call((CSharpArgumentInfoFlags)Constants.GetResourceId(98068), NameHolder.Value);
                            MainForm.DynamicSites.FirstFieldSite = SharedHolder056.Call(BinderFactory.Call((CSharpBinderFlags)binderFlags, memberName, null, contextType, argumentInfos));
                        }
                        // The call goes through the cached dynamic site, so the member named by
                        // the resource key is resolved at run time against the PrimaryFields list,
                        // with one field value taken from the current record.
                        SiteInvoker.Invoke(MainForm.DynamicSites.FirstFieldSite.Target, MainForm.DynamicSites.FirstFieldSite, PrimaryFields, TabControl2.Invoke(record, (object)Constants.GetResourceId(98072)));
                        // This advances the recordset; without it the end check never changes and
                        // the loop does not end.
                        IconSet.Invoke(recordset);
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    ViewStand.Call(Constants.GetResourceId(98076) != 0);
                    return Constants.GetResourceId(98080);
                }
                catch (Exception)
                {
                }
                return Constants.GetResourceId(98084);
            }

            /// <summary>
            /// This works the same way as RunFirstQuery, but it uses SecondQueryText, fills
            /// SecondaryFields and caches its own call site.
            /// </summary>
            public int RunSecondQuery()
            {
                Interop.MSUtil.LogQueryClass logQuery = LogQueryCaster.Cast(ComActivator2.Call(TypeFromClsid.Call(new Guid(ResourceStrings.GetKey(402693)))));
                Interop.MSUtil.ILogRecordset recordset = RecordsetHolder.Recordset;
                Interop.MSUtil.ILogRecord record = LogSource.LogRecord;
                try
                {
                    recordset = Holder134.Invoke(logQuery, SecondQueryText, ComponentHolder051.Payload);
                    while (!EndChecker.Invoke(recordset))
                    {
                        record = Holder1292.Invoke(recordset);
                        // This site is kept apart from the first query's site, so the two binders
                        // are built and cached on their own.
                        if (MainForm.DynamicSites.SecondFieldSite == null)
                        {
                            int binderFlags = Constants.GetResourceId(98088);
                            string memberName = ResourceStrings.GetKey(403579);
                            Type contextType = QueueHolder.Call(ContextTypeProvider.Get());
                            CSharpArgumentInfo[] argumentInfos = ArgumentInfoArrayFactory.CreateArgumentInfoArray(Constants.GetResourceId(98092));
                            argumentInfos[Constants.GetResourceId(98096)] = Holder57.Call((CSharpArgumentInfoFlags)Constants.GetResourceId(98100), NameHolder.Value);
                            argumentInfos[Constants.GetResourceId(98104)] = Holder57.Call((CSharpArgumentInfoFlags)Constants.GetResourceId(98108), NameHolder.Value);
                            MainForm.DynamicSites.SecondFieldSite = SharedHolder056.Call(BinderFactory.Call((CSharpBinderFlags)binderFlags, memberName, null, contextType, argumentInfos));
                        }
                        SiteInvoker.Invoke(MainForm.DynamicSites.SecondFieldSite.Target, MainForm.DynamicSites.SecondFieldSite, SecondaryFields, TabControl2.Invoke(record, (object)Constants.GetResourceId(98112)));
                        IconSet.Invoke(recordset);
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    ViewStand.Call(Constants.GetResourceId(98116) != 0);
                    return Constants.GetResourceId(98120);
                }
                catch (Exception)
                {
                }
                return Constants.GetResourceId(98124);
            }
        }
    }
}
