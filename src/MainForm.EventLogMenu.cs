using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        private ToolStripMenuItem eventLogsMenuItem;

        // The import that ran last: its export file, its table and its grid (only the tests read
        // it).
        private FormState importState;

        /// <summary>
        /// Lists the event logs of the target computer in the log box: CollectLogNames gathers
        /// their names in the background, and ExecuteStep puts them in the box when it ends.
        /// </summary>
        private void ListEventLogs()
        {
            LoadContext5 context = new LoadContext5();
            context.Owner = this;
            context.Messages = new List<string>();
            TaskRunner2 runner = new TaskRunner2();
            context.CountTask = Task.Factory.StartNew<int>(new Func<int>(context.CollectLogNames));
            runner.ContinueOnSuccess(context.CountTask, new Action(context.ExecuteStep));
        }

        /// <summary>
        /// Imports the chosen event log of the target computer into the event grid: the helper
        /// program exports it to XML in the background (ExecuteImport), and the rows read from
        /// that file are shown when it ends.
        /// </summary>
        private void ImportEventLog()
        {
            FormState state = new FormState();
            state.ComputerName = hostName;
            state.LogName = fileTypeCombo.Text;
            state.SheetName = "";
            state.ExtraOptions = "";
            state.ImportedData = new DataSet();
            state.Table = new DataTable();
            state.Grid = resultsGrid2;
            state.ErrorIcon = InstanceHolder117.Invoke();
            state.ErrorIcon2 = Holder087.Invoke();
            state.WarningIcon = SystemIcons.Warning.ToBitmap();
            state.AuditSuccessIcon = ExplorerSlot22.Invoke();
            state.AuditFailureIcon = AuditFailureIconHolder.Invoke();
            state.DefaultIcon = Holder043.Invoke();
            cancellationSource = new System.Threading.CancellationTokenSource();
            state.CancelToken = cancellationSource.Token;
            importState = state;
            TaskRunner2 runner = new TaskRunner2();
            state.ImportTask = Task.Factory.StartNew<int>(new Func<int>(state.ExecuteImport), state.CancelToken);
            runner.ContinueOnSuccess(state.ImportTask, new Action(state.ShowImportedRows));
        }
    }
}
