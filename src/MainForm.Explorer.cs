using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Management;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The WMI explorer's tree nodes, its background query and the panes that show a class.
    /// </summary>
    public sealed partial class MainForm
    {
        // How far the query of a tree node has come; the node shows it in its colour.
        internal enum NodeState
        {
            Loading,
            Failed,
            Partial,
            Complete
        }

        // Ends a node's background query on the window's thread.
        internal sealed class NodeCompletionHandler
        {
            public TreeNode Node;
            public MainForm Host;

            public void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                Host.OnQueryCompleted(e, Node);
            }
        }

        // Runs a node's query on the worker's thread.
        internal sealed class NodeWorkerContext
        {
            public NodeCompletionHandler Parent;
            public string Key;

            public void ProcessDoWork(object sender, DoWorkEventArgs e)
            {
                Parent.Host.RunNodeQuery(Parent.Node, Key);
            }
        }

        private static bool IsRootNode(TreeNode node)
        {
            return node.Parent == null;
        }

        // A computer's node: named by its path, titled by its display name, holding its settings,
        // which as the tree's manager keep the connected scope.
        private TreeNode CreateNode(ConnectionSettings settings)
        {
            ManagementScope scope = settings.ComputerDirectoryEntry.ManagementObject.Scope;
            settings.Connection = new ConnectionInfo { Path = scope.Path.Path, Options = settings.Options, Target = scope, NeedsLoad = false };
            return new TreeNode(settings.ComputerDirectoryEntry.DisplayName) { Name = settings.ComputerDirectoryEntry.Path, Tag = settings };
        }

        // A connected computer's node: marks it connected and shows its classes when they are
        // already cached.
        private void PopulateNode(TreeNode node)
        {
            var settings = (ConnectionSettings)node.Tag;
            settings.IsConnected = true;
            LoadNodeContent(settings.ComputerDirectoryEntry);
        }

        // Shows a node's classes from the cache, or queries them when they are not there yet.
        private void LoadNode(TreeNode node, EventArgs e)
        {
            var settings = node?.Tag as ConnectionSettings;
            if (settings?.ComputerDirectoryEntry == null)
            {
                return;
            }
            if (PrimaryCache.Get(settings.ComputerDirectoryEntry.Path) != null)
            {
                LoadNodeContent(settings.ComputerDirectoryEntry);
            }
            else
            {
                RefreshResults2();
            }
        }

        private void SetBusy(bool busy)
        {
            Cursor = busy ? Cursors.WaitCursor : Cursors.Default;
        }

        private void SetBusyState(bool busy)
        {
            classList.Enabled = !busy;
            SetBusy(busy);
        }

        private void ApplyViewMode(bool details)
        {
            classList.View = details ? View.Details : View.List;
        }

        private void SetDetailsVisible(bool visible)
        {
            detailTabs.Visible = visible;
        }

        private void ClearDataGrid()
        {
            dataGrid.DataSource = null;
        }

        private void ClearDetails()
        {
            propertyList.Items.Clear();
            qualifierList.Items.Clear();
            detailsList.Items.Clear();
        }

        private void ClearProcessView()
        {
            infoRichText.Clear();
            senaryListView.Items.Clear();
            septenaryListView.Items.Clear();
        }

        // The class's own values in the property grid.
        private void PopulatePropertyList(CacheEntry2 entry)
        {
            propertyGrid.SelectedObject = new WmiObject(entry.Class);
        }

        // The class's instances into the data grid: the query runs in the background, and the
        // grid is bound when it ends.
        private void PopulateDataGrid(CacheEntry2 entry)
        {
            TreeNode node = classTree.SelectedNode;
            var state = new QueryState2
            {
                Host = this,
                Connection = WinFormsExtensions.GetRootScope(node),
                ParentNode = node,
                FilterText = "SELECT * FROM " + entry.Name,
                Table = new DataTable(),
                Grid = dataGrid
            };
            state.LoadTask = Task.Factory.StartNew(new Func<int>(state.LoadRows));
            state.LoadTask.ContinueWith(done => state.BindResults(), TaskScheduler.FromCurrentSynchronizationContext());
        }

        // The explorer as it first shows: an empty class list and detail panes.
        private void InitializeView()
        {
            InitializeGroupBox();
            InitializeColumns2();
            classList.Items.Clear();
        }

        // Queries the selected node again.
        private void ResetView(object sender, EventArgs e)
        {
            InitializeView();
            RefreshResults2();
        }
    }
}
