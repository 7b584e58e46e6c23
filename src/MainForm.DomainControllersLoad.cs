namespace App
{
    using System;
    using System.Data;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public sealed partial class MainForm : Form
    {
        private void LoadData(string domainName)
        {
            TaskRunner2 taskRunner;
            var context = new LoadContext6();
            context.domainName = domainName;
            context.owner = this;

            if (cancellationSource != null)
            {
                HintLabel2.Invoke(new Action(NotifyLoadInProgress));
                return;
            }

            context.rowCount = Constants.GetResourceId(45048);
            context.rowNumber = Constants.GetResourceId(45052);
            context.domainTable = new DataTable();

            context.domainTable.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
            context.domainTable.Columns.Add(ResourceStrings.GetKey(10902), typeof(string));
            context.domainTable.Columns.Add(ResourceStrings.GetKey(133417), typeof(string));
            context.domainTable.Columns.Add(ResourceStrings.GetKey(132794), typeof(string));
            context.domainTable.Columns.Add(ResourceStrings.GetKey(42913), typeof(string));
            context.domainTable.Columns.Add(ResourceStrings.GetKey(161261), typeof(string));
            context.domainTable.Columns.Add(ResourceStrings.GetKey(161280), typeof(string));
            context.domainTable.Columns.Add(ResourceStrings.GetKey(161299), typeof(string));

            Loader = new PageSource();
            Loader.RefreshPaging();
            ConfigureToolbar();

            context.grid = resultGrid;
            SharedInstanceHolder014.Invoke(InstanceHolder121.Invoke(context.grid));
            FilterText2 = "";

            context.grid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(45056);

            statusLabel3.Text = "";
            Holder1132.Invoke(HintLabel2, ColorFactory.Create());
            HintLabel2.Text = ResourceStrings.GetKey(103077);

            ExecutionTimer.RestartTimer();

            SelfHolder08.Invoke(directoryTarget, Constants.GetResourceId(45060) != 0);
            SelfHolder08.Invoke(filterOptionsDropDown, Constants.GetResourceId(45064) != 0);
            SelfHolder08.Invoke(loadButton, Constants.GetResourceId(45068) != 0);

            InstanceHolder17.Invoke(countLabel2, ColorFactory.Create());
            countLabel2.Text = ExplorerSlot114.Create(ResourceStrings.GetKey(161330), context.domainName);

            progressBar.Visible = Constants.GetResourceId(45072) != 0;
            progressBar.Value = Constants.GetResourceId(45076);

            statusLabel3.Text = "";

            DenaryOption.IncludeSubfolders = Constants.GetResourceId(45080) != 0;
            DenaryOption.Caption = InstanceHolder55.Create();
            ControlEnabler.Invoke(DenaryOption, Constants.GetResourceId(45084) != 0);
            DenaryOption.SelectIndex(Constants.GetResourceId(45088));

            cancellationSource = new CancellationTokenSource();
            context.cancelToken = cancellationSource.Token;

            taskRunner = new TaskRunner2();
            context.loadTask = Task.Factory.StartNew<int>(new Func<int>(context.LoadDomainControllers), context.cancelToken);

            taskRunner.ContinueOnSuccess<int>(context.loadTask, new Action(context.ConfigureGrid));
        }
    }
}
