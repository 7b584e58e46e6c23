/*
 * Starts background loads into the results grid, and reads one value over WMI. LoadDefaultView and
 * RunSearch follow the same sequence. Each checks the shared cancellationSource field as a guard
 * and stops early if it is set. Otherwise it fills a state object with the form, the server and
 * query text, the page columns and the grid. It then resets paging, the timer, the status text and
 * the progress display, creates a new cancellation source, starts a task with its token and chains
 * a continuation. QueryInstanceValue runs a query built from one instance name and returns a
 * single property as text, showing any error in a message box.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private void LoadDefaultView()
        {
            string userText;
            TaskRunner2 runner;
            InventoryCollector collector = new InventoryCollector();
            collector.Host = this;
            // A non-null cancellationSource blocks a second load, and it also blocks a RunSearch
            // load, since both methods share the field. This method only assigns it further down
            // and never clears it, so the guard depends on it being reset to null before another
            // load can start.
            if (cancellationSource != null)
            {
                Holder18.Invoke(messageLabel, new Action(ShowInfoLabel17));
                return;
            }

            SelfHolder08.Invoke(pageSelector, Constants.GetResourceId(37496) != 0);
            SelfHolder08.Invoke(filterPanel3, Constants.GetResourceId(37500) != 0);
            SelfHolder08.Invoke(footerPanel4, Constants.GetResourceId(37504) != 0);
            // Both counters are set from constant lookups on every call, so each run starts the
            // collector with fresh values rather than leftovers from an earlier run.
            collector.ItemCount = Constants.GetResourceId(37508);
            collector.RowCounter = Constants.GetResourceId(37512);
            collector.CellText = "";
            collector.SearchText = ComponentHolder111.Invoke(serverBox);
            userText = ComponentHolder111.Invoke(queryBox);
            // The text in the query box is formatted into WmiQuery through a resource key. The
            // same key builds ClassName in RunSearch.
            collector.WmiQuery = ExplorerSlot114.Call(ResourceStrings.GetKey(99114), userText);
            collector.WmiFilter = SingletonHolder65.Call(ResourceStrings.GetKey(133372), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(37516)));
            collector.PageData = Holder1012.Call();
            // The columns are added in this order: the first is built with ColumnAttributeFactory
            // and the next nine with a string type handle. Code that reads PageData by position
            // depends on this order.
            Holder48.Invoke(StaticHolder030.Invoke(collector.PageData), ResourceStrings.GetKey(6583), ColumnAttributeFactory.Call(ResourceStrings.GetKey(6594)));
            Holder48.Invoke(StaticHolder030.Invoke(collector.PageData), ResourceStrings.GetKey(133417), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(collector.PageData), ResourceStrings.GetKey(71220), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(collector.PageData), ResourceStrings.GetKey(102743), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(collector.PageData), ResourceStrings.GetKey(60129), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(collector.PageData), ResourceStrings.GetKey(108161), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(collector.PageData), ResourceStrings.GetKey(133434), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(collector.PageData), ResourceStrings.GetKey(133463), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(collector.PageData), ResourceStrings.GetKey(942), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));
            Holder48.Invoke(StaticHolder030.Invoke(collector.PageData), ResourceStrings.GetKey(133486), QueueHolder.Call(StringHandleGetter.GetStringTypeHandle()));

            // A new PageSource replaces Loader, so paging starts over for this result set instead
            // of carrying on from the previous one.
            Loader = new PageSource();
            Loader.RefreshPaging();
            ConfigureToolbar();
            collector.GridView = resultsGrid3;
            SharedInstanceHolder014.Invoke(InstanceHolder121.Invoke(collector.GridView));
            FilterText2 = "";
            GridAutoSizer.Invoke(collector.GridView, (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(37520));
            // The timer restarts after the grid setup and before the status, progress and task
            // steps, so the time it measures starts here.
            ExecutionTimer.RestartTimer();

            SelfHolder08.Invoke(loadButton, Constants.GetResourceId(37524) != 0);
            StatusTextSetter.Invoke(statusLabel3, "");

            SetStatusText(ResourceStrings.GetKey(133507), ColorFactory.Call());

            Holder1132.Invoke(messageLabel, ColorFactory.Call());

            ControlTextSetter.Invoke(messageLabel, ResourceStrings.GetKey(103077));

            Progress.IsVisible = Constants.GetResourceId(37528) != 0;
            Progress.Source = InstanceHolder55.Call();
            ControlEnabler.Invoke(Progress, Constants.GetResourceId(37532) != 0);
            Progress.Start(Constants.GetResourceId(37536));

            // A fresh source is created just before the task starts. Its token is stored on the
            // collector and also passed to StartNew, so the task and the collector see the same
            // cancellation.
            cancellationSource = SelfHolder60.Call();
            collector.CancelToken = TokenProvider.Invoke(cancellationSource);
            runner = new TaskRunner2();
            collector.LoadTask = StaticHolder133.Call().StartNew<int>(new Func<int>(collector.FillReport), collector.CancelToken);
            // LoadPageData is chained to LoadTask, which runs FillReport. The collector carries
            // all the state that both steps use.
            runner.ContinueOnSuccess<int>(collector.LoadTask, new Action(collector.LoadPageData));
        }

        /// <summary>
        /// Same steps as LoadDefaultView, but with a LoadRequest, a different key for QueryText,
        /// only three columns that all use the same attribute, and LoadRows and ApplyResult as the
        /// task and its continuation.
        /// </summary>
        private void RunSearch()
        {
            string userText;
            TaskRunner2 runner;
            LoadRequest request = new LoadRequest();
            request.Host = this;
            // Shares the guard with LoadDefaultView: a load started by either method stops this
            // one and shows a message.
            if (cancellationSource != null)
            {
                Holder18.Invoke(messageLabel, new Action(ShowInfoLabel18));
                return;
            }

            SelfHolder08.Invoke(pageSelector, Constants.GetResourceId(37540) != 0);
            SelfHolder08.Invoke(filterPanel3, Constants.GetResourceId(37544) != 0);
            SelfHolder08.Invoke(footerPanel4, Constants.GetResourceId(37548) != 0);
            request.RowCount = Constants.GetResourceId(37552);
            request.PageIndex = Constants.GetResourceId(37556);
            request.Filter = ComponentHolder111.Invoke(serverBox);
            userText = ComponentHolder111.Invoke(queryBox);
            request.ClassName = ExplorerSlot114.Call(ResourceStrings.GetKey(99114), userText);
            request.QueryText = SingletonHolder65.Call(ResourceStrings.GetKey(133590), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(37560)));
            request.PageData = Holder1012.Call();
            Holder48.Invoke(StaticHolder030.Invoke(request.PageData), ResourceStrings.GetKey(6583), ColumnAttributeFactory.Call(ResourceStrings.GetKey(6594)));
            // Unlike the default view, these columns reuse the attribute of the first column
            // instead of a string type handle.
            Holder48.Invoke(StaticHolder030.Invoke(request.PageData), ResourceStrings.GetKey(108161), ColumnAttributeFactory.Call(ResourceStrings.GetKey(6594)));
            Holder48.Invoke(StaticHolder030.Invoke(request.PageData), ResourceStrings.GetKey(102743), ColumnAttributeFactory.Call(ResourceStrings.GetKey(6594)));

            Loader = new PageSource();
            Loader.RefreshPaging();
            ConfigureToolbar();
            request.Grid = resultsGrid3;
            SharedInstanceHolder014.Invoke(InstanceHolder121.Invoke(request.Grid));
            FilterText2 = "";
            GridAutoSizer.Invoke(request.Grid, (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(37564));
            ExecutionTimer.RestartTimer();

            SelfHolder08.Invoke(loadButton, Constants.GetResourceId(37568) != 0);
            StatusTextSetter.Invoke(statusLabel3, "");

            SetStatusText(ResourceStrings.GetKey(133748), ColorFactory.Call());

            Holder1132.Invoke(messageLabel, ColorFactory.Call());

            ControlTextSetter.Invoke(messageLabel, ResourceStrings.GetKey(103077));

            Progress.IsVisible = Constants.GetResourceId(37572) != 0;
            Progress.Source = InstanceHolder55.Call();
            ControlEnabler.Invoke(Progress, Constants.GetResourceId(37576) != 0);
            Progress.Start(Constants.GetResourceId(37580));

            cancellationSource = SelfHolder60.Call();
            request.CancelToken = TokenProvider.Invoke(cancellationSource);
            runner = new TaskRunner2();
            request.LoadTask = StaticHolder133.Call().StartNew<int>(new Func<int>(request.LoadRows), request.CancelToken);
            runner.ContinueOnSuccess<int>(request.LoadTask, new Action(request.ApplyResult));
        }

        /// <summary>
        /// Reads serverBox and queryBox directly and blocks until the query returns.
        /// </summary>
        private string QueryInstanceValue(string instanceName)
        {
            string result = "";
            string server = ComponentHolder111.Invoke(serverBox);
            string user = ComponentHolder111.Invoke(queryBox);
            string account = ExplorerSlot114.Call(ResourceStrings.GetKey(99114), user);
            // instanceName is formatted into the query text, so the query's result depends
            // entirely on the value passed in.
            string query = ExplorerSlot114.Call(ResourceStrings.GetKey(133825), instanceName);
            try {
                ManagementObjectCollection items = LicenseManager.QueryWmi(server, account, query, Constants.GetResourceId(37584) != 0);
                // Each returned object overwrites result, so when several match, the last one
                // wins. When none match, the method returns an empty string.
                foreach (ManagementObject item in items)
                {
                    result = BlockPool.Invoke(PropertyReader.Invoke(item, ResourceStrings.GetKey(134035)));
                }
            } catch (Exception ex) {
                MessageBoxer.Call(StaticHolder123.Call(ResourceStrings.GetKey(134050), BlockPool.Invoke(ex)));
            }
            return result;
        }
    }
}
