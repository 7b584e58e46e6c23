/*
 * Reads the rules of the Windows Firewall through its COM policy object and shows them in the
 * form's results grid. One method does the whole job in order: it creates the policy, builds a
 * DataTable with a fixed column set, resets paging, the toolbar and the status bar, then turns
 * each rule into a row whose text cells are filled from resource strings. The table is bound
 * through a new BindingSource shared by the grid and the navigator. When enough rows are present,
 * it then sets the grid's layout, sorting, header colours and buttons. Whatever the row count, it
 * re-enables the page-size and load controls at the end.
 */
using System;
using System.Windows.Forms;
using NetFwTypeLib;
using System.Data;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
namespace App
{
    public sealed partial class MainForm : Form
    {
        private void LoadFirewallRules()
        {
            // Stays null unless both the ProgID lookup and the COM activation succeed; the null
            // check below covers either failure.
            INetFwPolicy2 policy = null;
            // Type.GetTypeFromProgID returns null when the ProgID is not registered, so no
            // exception is expected from this call in that case.
            Type policyType = Type.GetTypeFromProgID(ResourceStrings.GetKey(42374));
            if (policyType != null)
            {
                try
                {
                    // Any exception from activation is swallowed, so the user sees the message box
                    // instead of an unhandled error.
                    policy = (INetFwPolicy2)Activator.CreateInstance(policyType);
                }
                catch
                {
                }
            }
            if (policy == null)
            {
                // Shows a resource-backed message and returns before any table, grid or status
                // text is touched, so the previous grid contents remain.
                MessageBox.Show(ResourceStrings.GetKey(42193));
                return;
            }
            INetFwRules rules = policy.Rules;
            // Running row counter: it starts from a resource-backed constant and grows by a second
            // constant before each row is written, so the first row shows start plus one step.
            int ruleNumber = Constants.GetResourceId(19484);
            Bitmap icon = null;
            // Scratch text reused for several cells of each row; it is reset before each group so
            // that an unmatched case leaves an empty cell rather than the previous value.
            string text = "";
            DataTable table = new DataTable();
            // Every column except the icon column gets its type from Type.GetType on the same
            // resource string. The names added here are the keys used later to fill the rows and
            // to find the grid columns.
            table.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
            // The icon column is typed as Bitmap so the grid renders the image stored in each row.
            table.Columns.Add(ResourceStrings.GetKey(3070), typeof(Bitmap));
            table.Columns.Add(ResourceStrings.GetKey(42409), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42426), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42445), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42462), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42477), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42490), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42505), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42520), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42535), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42552), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42569), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42588), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42609), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42626), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42653), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42694), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42715), Type.GetType(ResourceStrings.GetKey(6594)));
            table.Columns.Add(ResourceStrings.GetKey(42744), Type.GetType(ResourceStrings.GetKey(6594)));
            // A fresh PageSource replaces any earlier loader before the grid is rebuilt. Its page
            // size is set later, and only when the row threshold is passed.
            Loader = new PageSource();
            Loader.RefreshPaging();
            this.UpdateToolbar();
            DataGridView grid = this.resultsGrid;
            // Clearing the columns first lets the grid build new columns from the new table when
            // it is bound below.
            grid.Columns.Clear();
            this.FilterText2 = "";
            grid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode)Constants.GetResourceId(19492);
            // Restarted before the rules are enumerated, so the timing message built after binding
            // covers the whole load.
            ExecutionTimer.RestartTimer();
            this.pageSizeBox.Enabled = Constants.GetResourceId(19496) != 0;
            this.loadButton.Enabled = Constants.GetResourceId(19500) != 0;
            this.statusLabel3.Text = "";
            this.SetStatusText(ResourceStrings.GetKey(42779), ColorFactory.Invoke());
            // Each item of the rules collection is cast to INetFwRule2 as it is enumerated.
            foreach (INetFwRule2 rule in rules)
            {
                DataRow row = table.NewRow();
                // The counter is advanced before formatting, so each row gets the next value in
                // the series and not the starting one.
                ruleNumber = ruleNumber + Constants.GetResourceId(19504);
                row[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), ruleNumber);
                row[ResourceStrings.GetKey(42409)] = rule.Name;
                text = "";
                // Two separate checks rather than else-if: a direction matching neither constant
                // leaves the cell empty.
                if ((int)rule.Direction == Constants.GetResourceId(19508))
                {
                    text = ResourceStrings.GetKey(42874);
                }
                if ((int)rule.Direction == Constants.GetResourceId(19512))
                {
                    text = ResourceStrings.GetKey(42889);
                }
                row[ResourceStrings.GetKey(42426)] = text;
                row[ResourceStrings.GetKey(42609)] = rule.Description;
                text = "";
                int protocol = rule.Protocol;
                // The protocol is mapped relative to a base constant. For example, a protocol
                // equal to base plus 2 gives offset 2 and the text from key 42941. Any value
                // outside the listed offsets and the extra constant falls back to the raw protocol
                // number.
                int protocolOffset = protocol - Constants.GetResourceId(19516);
                if (protocolOffset == 0)
                {
                    text = ResourceStrings.GetKey(42913);
                }
                else if (protocolOffset == 1)
                {
                    text = ResourceStrings.GetKey(42926);
                }
                else if (protocolOffset == 2)
                {
                    text = ResourceStrings.GetKey(42941);
                }
                else if (protocolOffset == 3)
                {
                    text = ResourceStrings.GetKey(42970);
                }
                else if (protocolOffset == 4)
                {
                    text = ResourceStrings.GetKey(42983);
                }
                else if (protocolOffset == 5)
                {
                    text = ResourceStrings.GetKey(43010);
                }
                else if (protocolOffset == 6 || protocol == Constants.GetResourceId(19520))
                {
                    text = ResourceStrings.GetKey(42906);
                }
                else
                {
                    text = rule.Protocol.ToString();
                }
                row[ResourceStrings.GetKey(42445)] = text;
                // The Enabled flag is stored as-is, not as text.
                row[ResourceStrings.GetKey(42462)] = rule.Enabled;
                text = "";
                // Only the allow and block actions get a label; any other action value leaves the
                // cell empty.
                switch (rule.Action)
                {
                    case NET_FW_ACTION_.NET_FW_ACTION_ALLOW:
                        text = ResourceStrings.GetKey(43039);
                        break;
                    case NET_FW_ACTION_.NET_FW_ACTION_BLOCK:
                        text = ResourceStrings.GetKey(43050);
                        break;
                }
                row[ResourceStrings.GetKey(42477)] = text;
                // A null grouping is replaced by the same resource text that is used below for
                // unrestricted addresses, ports and profiles.
                row[ResourceStrings.GetKey(42490)] = ((rule.Grouping == null) ? ResourceStrings.GetKey(733) : rule.Grouping);
                row[ResourceStrings.GetKey(42505)] = rule.InterfaceTypes;
                // An address list equal to the resource string from key 10576 is shown as the key
                // 733 text; any other list is copied unchanged.
                row[ResourceStrings.GetKey(42520)] = rule.LocalAddresses == ResourceStrings.GetKey(10576) ? ResourceStrings.GetKey(733) : rule.LocalAddresses;
                row[ResourceStrings.GetKey(42535)] = rule.RemoteAddresses == ResourceStrings.GetKey(10576) ? ResourceStrings.GetKey(733) : rule.RemoteAddresses;
                int profiles = rule.Profiles;
                // A profile value that matches none of the listed constants does not get a fixed
                // label. Its text is taken from the rule name instead.
                if (profiles == Constants.GetResourceId(19528))
                {
                    text = ResourceStrings.GetKey(43061);
                }
                else if (profiles == Constants.GetResourceId(19532))
                {
                    text = ResourceStrings.GetKey(43074);
                }
                else if (profiles == Constants.GetResourceId(19536))
                {
                    text = ResourceStrings.GetKey(43081);
                }
                else if (profiles == Constants.GetResourceId(19544))
                {
                    text = ResourceStrings.GetKey(43088);
                }
                else if (profiles == Constants.GetResourceId(19548))
                {
                    text = ResourceStrings.GetKey(43097);
                }
                else if (profiles == Constants.GetResourceId(19552))
                {
                    text = ResourceStrings.GetKey(43104);
                }
                else if (profiles == Constants.GetResourceId(19556))
                {
                    text = ResourceStrings.GetKey(733);
                }
                else
                {
                    // The label is cut from the rule name: split on the first separator and take
                    // the last piece, then split that piece on the second separator and take the
                    // first part. For example, a name shaped like A·B|C with those separators
                    // yields "B". A name that contains neither separator is used whole.
                    string ruleName = rule.Name;
                    char[] nameSeparators = new char[Constants.GetResourceId(19560)];
                    nameSeparators[Constants.GetResourceId(19564)] = (char)Constants.GetResourceId(19568);
                    string namePart = ruleName.Split(nameSeparators).Last();
                    char[] partSeparators = new char[Constants.GetResourceId(19572)];
                    partSeparators[Constants.GetResourceId(19576)] = (char)Constants.GetResourceId(19580);
                    text = namePart.Split(partSeparators).First();
                }
                row[ResourceStrings.GetKey(42552)] = text;
                // Ports are checked for null as well as for the resource string, so a missing port
                // list also shows the key 733 text.
                row[ResourceStrings.GetKey(42569)] = (rule.LocalPorts != null && rule.LocalPorts != ResourceStrings.GetKey(10576)) ? rule.LocalPorts : ResourceStrings.GetKey(733);
                row[ResourceStrings.GetKey(42588)] = (rule.RemotePorts != null && rule.RemotePorts != ResourceStrings.GetKey(10576)) ? rule.RemotePorts : ResourceStrings.GetKey(733);
                row[ResourceStrings.GetKey(42626)] = rule.EdgeTraversal;
                row[ResourceStrings.GetKey(42653)] = rule.EdgeTraversalOptions;
                // Null interface and application values become empty strings, so these cells hold
                // text rather than a null value.
                row[ResourceStrings.GetKey(42694)] = ((rule.Interfaces == null) ? "" : rule.Interfaces);
                row[ResourceStrings.GetKey(42715)] = ((rule.ApplicationName == null) ? "" : rule.ApplicationName);
                row[ResourceStrings.GetKey(42744)] = rule.serviceName;
                // The icon is chosen from the action text already written to the row: rows whose
                // action cell equals the block label get one image. Other rows get one of two
                // images depending on whether the rule is enabled.
                if (row[ResourceStrings.GetKey(42477)].ToString() == ResourceStrings.GetKey(43050))
                {
                    icon = Properties.Resources.InboundIcon;
                }
                else if (!rule.Enabled)
                {
                    icon = Properties.Resources.OutBoundUnLocked;
                }
                else
                {
                    icon = Properties.Resources.OutBoundLocked;
                }
                row[ResourceStrings.GetKey(3070)] = icon;
                table.Rows.Add(row);
            }
            // A new BindingSource is created on each load. Sharing it between the grid and the
            // navigator keeps their current positions in step.
            this.Bindings = new System.Windows.Forms.BindingSource();
            this.Bindings.DataSource = table;
            grid.DataSource = this.Bindings;
            this.navigator.BindingSource = this.Bindings;
            // The row count is read from the grid after binding, so it reflects the bound table.
            int rowCount = grid.RowCount;
            this.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(rowCount);
            // Layout, sorting and paging settings are applied only above a row threshold;
            // otherwise the method goes straight to re-enabling the controls.
            if (rowCount > Constants.GetResourceId(19632))
            {
                grid.Enabled = Constants.GetResourceId(19636) != 0;
                grid.RowTemplate.Height = Constants.GetResourceId(19640);
                this.topPanel.Enabled = Constants.GetResourceId(19644) != 0;
                this.bottomPanel2.Enabled = Constants.GetResourceId(19648) != 0;
                this.bottomPanel.Enabled = Constants.GetResourceId(19652) != 0;
                this.rightPanel2.Enabled = Constants.GetResourceId(19656) != 0;
                // The sort column is set to the rule-name column here and used by the sort call
                // below.
                this.SortColumn = ResourceStrings.GetKey(42409);
                // The first column to tint depends on whether the column at the probed index is
                // the icon column; headers are then coloured from there in steps of a fixed
                // constant.
                int firstColumn = grid.Columns[Constants.GetResourceId(19660)].Name == ResourceStrings.GetKey(3070) ? Constants.GetResourceId(19668) : Constants.GetResourceId(19664);
                int columnCount = grid.ColumnCount;
                for (int i = firstColumn; i < columnCount; i += Constants.GetResourceId(19672))
                {
                    grid.Columns[i].HeaderCell.Style.BackColor = SelfHolder392.Invoke();
                }
                // Records whether the grid already reports a sorted column; the result is
                // expressed through two resource-backed constants.
                bool sorted = (grid.SortedColumn != null ? Constants.GetResourceId(19680) : Constants.GetResourceId(19676)) != 0;
                if (!sorted)
                {
                    // Sorts by the stored sort column only when no sort is in place, so an
                    // existing sort column is kept.
                    grid.Sort(grid.Columns[this.SortColumn], (ListSortDirection)Constants.GetResourceId(19684));
                }
                if (grid.SortedColumn != null)
                {
                    // After the optional sort, whichever column is sorted gets a distinct header
                    // colour.
                    grid.SortedColumn.HeaderCell.Style.BackColor = AscendingSortProvider.Invoke();
                }
                // Columns are looked up by the names given to the table above, so renaming a table
                // column also requires changing the lookups here.
                grid.Columns[ResourceStrings.GetKey(6583)].ReadOnly = Constants.GetResourceId(19688) != 0;
                // This column and the one below are looked up by index rather than by name.
                grid.Columns[Constants.GetResourceId(19692)].Width = Constants.GetResourceId(19696);
                grid.Columns[Constants.GetResourceId(19700)].Resizable = (DataGridViewTriState)Constants.GetResourceId(19704);
                grid.Columns[ResourceStrings.GetKey(42409)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19708);
                grid.Columns[ResourceStrings.GetKey(42426)].HeaderText = ResourceStrings.GetKey(6904);
                grid.Columns[ResourceStrings.GetKey(42426)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19712);
                grid.Columns[ResourceStrings.GetKey(42609)].HeaderText = ResourceStrings.GetKey(33407);
                grid.Columns[ResourceStrings.GetKey(42609)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19716);
                grid.Columns[ResourceStrings.GetKey(42445)].HeaderText = ResourceStrings.GetKey(43117);
                grid.Columns[ResourceStrings.GetKey(42445)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19720);
                grid.Columns[ResourceStrings.GetKey(42462)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19724);
                grid.Columns[ResourceStrings.GetKey(42477)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19728);
                grid.Columns[ResourceStrings.GetKey(42490)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19732);
                grid.Columns[ResourceStrings.GetKey(42505)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19736);
                grid.Columns[ResourceStrings.GetKey(42520)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19740);
                grid.Columns[ResourceStrings.GetKey(42535)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19744);
                grid.Columns[ResourceStrings.GetKey(42552)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19748);
                grid.Columns[ResourceStrings.GetKey(42569)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19752);
                grid.Columns[ResourceStrings.GetKey(42588)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19756);
                grid.Columns[ResourceStrings.GetKey(42626)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19760);
                grid.Columns[ResourceStrings.GetKey(42653)].HeaderText = ResourceStrings.GetKey(43132);
                grid.Columns[ResourceStrings.GetKey(42653)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19764);
                grid.Columns[ResourceStrings.GetKey(42694)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19768);
                grid.Columns[ResourceStrings.GetKey(42715)].HeaderText = ResourceStrings.GetKey(43155);
                grid.Columns[ResourceStrings.GetKey(42715)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19772);
                grid.Columns[ResourceStrings.GetKey(42744)].HeaderText = ResourceStrings.GetKey(43174);
                grid.Columns[ResourceStrings.GetKey(42744)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(19776);
                // The loader's page size is set only on this branch.
                Loader.PageSize2 = Constants.GetResourceId(19780);
                // Selects a starting cell built from two constants.
                this.SelectGridCell(grid, SharedInstanceHolder087.Invoke(Constants.GetResourceId(19784), Constants.GetResourceId(19788)));
                this.CopyButton2.Enabled = Constants.GetResourceId(19792) != 0;
                this.CopyButton.Enabled = Constants.GetResourceId(19796) != 0;
            }
            // Runs whatever the row count, so the page-size box and load button end up in the
            // state these constants give even after a short or empty result.
            this.pageSizeBox.Enabled = Constants.GetResourceId(19800) != 0;
            this.loadButton.Enabled = Constants.GetResourceId(19804) != 0;
            // The final status text replaces the loading message set before enumeration.
            this.SetStatusText(ResourceStrings.GetKey(29012), Captions.Invoke());
        }
    }
}
