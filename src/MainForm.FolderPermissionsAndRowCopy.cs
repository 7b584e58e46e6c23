/*
 * Drives several form behaviours. It toggles the limit box and browse button from configured
 * flags, shows a context menu over the results grid, copies the current grid row to the clipboard
 * as aligned header and value lines, and displays a folder's security descriptor.
 * OnResultsCellMouseDown sets the grid's current cell before opening the menu, and
 * CopySelectedRows reads its row from that current cell. LoadFolderPreview takes the directory
 * from the selected tree node and calls GetFileSecurityDescriptor, which queries WMI and converts
 * the returned binary descriptor to a string through a native call.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Management;
using System.Text;

using System.ServiceProcess;
using System.Runtime.InteropServices;
using System.IO;


using System.Linq;
using System.DirectoryServices.AccountManagement;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Reacts only when the limit box holds text; an empty box leaves both the box and the
        /// category selection untouched.
        /// </summary>
        private void OnPathTextChanged2(object sender, EventArgs e)
        {
            if (this.limitTextBox.Text != "")
            {
                this.limitTextBox.Enabled = Constants.GetResourceId(27604) != 0;
                this.categoryCombo.SelectedIndex = Constants.GetResourceId(27608);
            }
        }

        /// <summary>
        /// This handler and the three after it differ only in which configured id decides whether
        /// browseButton2 is visible.
        /// </summary>
        private void EnableBrowseOnSelection(object sender, EventArgs e)
        {
            this.browseButton2.Visible = Constants.GetResourceId(27612) != 0;
        }

        private void EnableBrowseOnFocus(object sender, EventArgs e)
        {
            this.browseButton2.Visible = Constants.GetResourceId(27616) != 0;
        }

        private void EnableBrowseOnLoad(object sender, EventArgs e)
        {
            this.browseButton2.Visible = Constants.GetResourceId(27620) != 0;
        }

        private void EnableBrowseOnResize(object sender, EventArgs e)
        {
            this.browseButton2.Visible = Constants.GetResourceId(27624) != 0;
        }

        /// <summary>
        /// Enables the box before focusing it, because Focus has no effect on a disabled control.
        /// </summary>
        private void ValidatePathInput(object sender, EventArgs e)
        {
            this.limitTextBox.Enabled = Constants.GetResourceId(27628) != 0;
            this.limitTextBox.Focus();
        }

        /// <summary>
        /// The menu appears only when the grid has at least one of two named columns, the click's
        /// row and column differ from configured values, and the mouse button matches a configured
        /// value.
        /// </summary>
        private void OnResultsCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            bool flag = this.resultsGrid2.Columns.Contains(ResourceStrings.GetKey(80254)) || this.resultsGrid2.Columns.Contains(ResourceStrings.GetKey(81511));
            if (flag && e.RowIndex != Constants.GetResourceId(27632) && e.ColumnIndex != Constants.GetResourceId(27636) && (int)e.Button == Constants.GetResourceId(27640))
            {
                DataGridViewCell currentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
                // Moving the current cell to the clicked cell first lets CopySelectedRows, which
                // reads CurrentCell, act on the row that was clicked.
                this.resultsGrid2.CurrentCell = currentCell;
                // Cursor.Position is in screen coordinates, but Show expects a point relative to
                // the grid, hence the conversion.
                Point mousePosition = this.resultsGrid2.PointToClient(Cursor.Position);
                this.gridContextMenu.Show(this.resultsGrid2, mousePosition);
            }
        }

        private void CopySelectedRows(object sender, EventArgs e)
        {
            // Copies nothing unless the count of cells in the configured state exceeds the
            // configured threshold.
            bool flag = this.resultsGrid2.GetCellCount((DataGridViewElementStates)Constants.GetResourceId(27644)) > Constants.GetResourceId(27648);
            if (flag)
            {
                try
                {
                    int rowIndex = this.resultsGrid2.CurrentCell.RowIndex;
                    int columnCount = this.resultsGrid2.ColumnCount;
                    string text2 = "";
                    // The label width starts at a configured value and grows to the longest
                    // header. For example, headers Id, Owner and Size with a smaller start give a
                    // width of 5.
                    int width = Constants.GetResourceId(27652);
                    for (int i = Constants.GetResourceId(27656); i < columnCount; i += Constants.GetResourceId(27660))
                    {
                        if (this.resultsGrid2.Columns[i].HeaderText.Length > width)
                        {
                            width = this.resultsGrid2.Columns[i].HeaderText.Length;
                        }
                    }
                    for (int i = Constants.GetResourceId(27664); i < columnCount; i += Constants.GetResourceId(27696))
                    {
                        object cellValue = this.resultsGrid2[i, rowIndex].Value;
                        // DateTime values go through their current-culture string and are
                        // re-rendered with a fixed format string, so dates copy in one layout.
                        if (cellValue.GetType() == typeof(DateTime))
                        {
                            DateTime date = Convert.ToDateTime(cellValue.ToString());
                            cellValue = date.ToString(ResourceStrings.GetKey(106));
                        }
                        string rovCopyValue = cellValue.ToString();
                        // Builds the set of characters stripped from both ends of every value.
                        char[] trimChars = new char[Constants.GetResourceId(27668)];
                        trimChars[Constants.GetResourceId(27672)] = (char)Constants.GetResourceId(27676);
                        trimChars[Constants.GetResourceId(27680)] = (char)Constants.GetResourceId(27684);
                        trimChars[Constants.GetResourceId(27688)] = (char)Constants.GetResourceId(27692);
                        string trimmedValue = rovCopyValue.Trim(trimChars);
                        // The negated width is placed between two format fragments; as an
                        // alignment in a composite format, a negative width pads on the right, so
                        // the headers line up to the longest one.
                        string format = string.Concat(ResourceStrings.GetKey(3591), (object)(-width), ResourceStrings.GetKey(74100));
                        // Each column adds one line, so the clipboard text holds one header and
                        // value line per column of the current row.
                        text2 = string.Concat(text2, string.Format(format, this.resultsGrid2.Columns[i].HeaderText, trimmedValue), Environment.NewLine);
                    }
                    // Clipboard.SetText raises ExternalException when the clipboard cannot be
                    // opened, which the handler below reports; other exceptions are not caught
                    // here.
                    Clipboard.SetText(text2, (TextDataFormat)Constants.GetResourceId(27700));
                }
                catch (ExternalException)
                {
                    MessageBox.Show(ResourceStrings.GetKey(81536));
                }
            }
        }

        private void LoadFolderPreview(object sender, EventArgs e)
        {
            // A null or empty directory makes the handler do nothing.
            string directory = ((FileNameParts)this.classTree.SelectedNode.Tag).Directory;
            if (!string.IsNullOrEmpty(directory))
            {
                StringBuilder builder = new StringBuilder();
                // The descriptor is fetched here and again below, so two WMI queries run. If
                // either throws, the rich text box keeps its previous content because it is
                // cleared only after both succeed.
                builder.AppendFormat(string.Format(ResourceStrings.GetKey(81645), directory, this.GetFileSecurityDescriptor(directory)), new object[Constants.GetResourceId(27704)]);
                Messages.CurrentIndex = Constants.GetResourceId(27708);
                string expanded = Messages.ExpandTemplate(this.GetFileSecurityDescriptor(directory), ResourceStrings.GetKey(6061), ResourceStrings.GetKey(81770));
                builder.Append(expanded);
                this.contentRichText.Clear();
                this.contentRichText.Refresh();
                this.contentRichText.Text = builder.ToString();
                // Save is enabled only for a visible box with non-empty text; otherwise its state
                // is left as it was.
                if (this.contentRichText.Visible)
                {
                    if (this.contentRichText.Text != string.Empty)
                    {
                        this.saveButton.Enabled = Constants.GetResourceId(27712) != 0;
                    }
                }
                this.dataGrid.DataSource = ComponentHolder051.Payload;
                this.contentPanel.Enabled = Constants.GetResourceId(27716) != 0;
                this.classTree.Focus();
            }
        }

        /// <summary>
        /// Builds a WMI class path from the argument plus a fixed suffix, invokes a method on it,
        /// checks the return code and turns the returned binary descriptor into a string through
        /// the native conversion. Errors are shown in a message box and rethrown as a new
        /// Exception.
        /// </summary>
        private string GetFileSecurityDescriptor(string Machine)
        {
            IntPtr acePtr = IntPtr.Zero;
            int sddlStringLength = Constants.GetResourceId(27720);
            string str;
            int lastWin32Error = Constants.GetResourceId(27724);
            bool converted;
            ManagementPath managementPath = new ManagementPath(string.Concat(Machine, ResourceStrings.GetKey(81787)));
            // The timeout is assembled from four configured parts, in days, hours, minutes and
            // seconds order.
            ObjectGetOptions objectGetOptions = new ObjectGetOptions(null, new TimeSpan(Constants.GetResourceId(27728), Constants.GetResourceId(27732), Constants.GetResourceId(27736), Constants.GetResourceId(27740)), Constants.GetResourceId(27744) != 0);
            ManagementClass managementClass = new ManagementClass(managementPath, objectGetOptions);
            try
            {
                try
                {
                    ManagementBaseObject outParams = managementClass.InvokeMethod(ResourceStrings.GetKey(81822), null, InvokeOptions.Payload);
                    // A nonzero return value counts as failure; the cast requires the value to be
                    // boxed as uint.
                    if ((uint)outParams[ResourceStrings.GetKey(39209)] != 0u)
                    {
                        throw new Exception(string.Concat(ResourceStrings.GetKey(81833), outParams[ResourceStrings.GetKey(39209)]));
                    }
                    // The native call allocates the string buffer and returns it through acePtr,
                    // which the finally block frees.
                    converted = ConvertSecurityDescriptorToStringSecurityDescriptor((byte[])outParams[ResourceStrings.GetKey(81948)], Constants.GetResourceId(27748), (SecurityInformation)(uint)Constants.GetResourceId(27752), out acePtr, out sddlStringLength);
                    if (!converted)
                    {
                        // Read right after the failed call, before other calls can overwrite the
                        // last error.
                        lastWin32Error = Marshal.GetLastWin32Error();
                        throw new Exception(string.Concat(ResourceStrings.GetKey(81953), (object)lastWin32Error));
                    }
                    str = Marshal.PtrToStringAuto(acePtr);
                    Debug.WriteLine(str);
                }
                catch (Exception ex)
                {
                    // If the failure came from WMI rather than the conversion, lastWin32Error
                    // still holds its initial configured value.
                    MessageBox.Show(string.Concat(ResourceStrings.GetKey(81953), (object)lastWin32Error));
                    throw new Exception(string.Concat(ResourceStrings.GetKey(82080), ex.Message));
                }
            }
            finally
            {
                // Runs on success and failure alike, freeing the native buffer once and disposing
                // the management class.
                if (acePtr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(acePtr);
                    acePtr = IntPtr.Zero;
                }
                managementClass.Dispose();
            }
            // Reached only on success, since every failure path throws.
            return str;
        }
    }
}
