/*
 * Connects to a WMI scope for the computer in a connection settings object and shows that computer
 * as a root node of the class tree. LoadObjectInstance builds the scope path, connects, and stores
 * a ManagementObjectTag on the settings. It then reselects an existing node, reuses a disconnected
 * node, or adds a new one, and updates the details controls. If class info is still pending, it
 * fetches that class through LoadManagementClass. Every failure is shown in a message box and
 * never thrown to the caller.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        void LoadObjectInstance(ConnectionSettings settings)
        {
            string computerName = settings.ComputerName;
            // path starts empty so the catch blocks can print it even when the failure comes
            // before it is set.
            string path = string.Empty;

            try
            {
                bool selectedNodeFound = false;

                // A name beginning with a backslash is used as a full scope path as is; otherwise
                // "srv1" becomes \\srv1\root\cimv2.
                string scopeString = (computerName.StartsWith(@"\")) ?
                                        computerName : $@"\\{computerName}\root\cimv2";
                if (settings.Options.Username == null)
                {
                    path = $@"{Environment.UserDomainName}\{Environment.UserName}";
                }
                else
                {
                    path = settings.Options.Username;
                }

                ManagementPath managementPath = new ManagementPath(scopeString);
                ManagementScope scope = new ManagementScope(managementPath, settings.Options);
                // Connecting happens before any tree change, so a failed connection leaves the
                // tree exactly as it was.
                scope.Connect();
                ObjectGetOptions options = new ObjectGetOptions();
                ManagementObject computerSystem = new ManagementObject(scope, managementPath, options);
                settings.ComputerDirectoryEntry = new ManagementObjectTag(computerSystem);

                // Root nodes are scanned in tree order. A connected node whose tag path equals the
                // new one is selected and the method returns at once, without setting IsConnected
                // or loading class info.
                foreach (TreeNode node in classTree.Nodes.Cast<TreeNode>().Where(IsRootNode))
                {
                    ConnectionSettings computerEntry = node.Tag as ConnectionSettings;
                    if (computerEntry != null)
                    {
                        if (computerEntry.IsConnected)
                        {
                            if (computerEntry.ComputerDirectoryEntry != null)
                            {
                                if (computerEntry.ComputerDirectoryEntry.Path == settings.ComputerDirectoryEntry.Path)
                                {
                                    // already a node present for this computer you entered.  You either meant to type a different hostname, or you need to use different connection credentials for this, in which case you should delete the first node.
                                    classTree.SelectedNode = node;
                                    classTree.Sort();
                                    return;
                                }
                            }
                        }
                    }
                    // Otherwise, the first disconnected node with the same computer name string is
                    // chosen for reuse, and the scan stops there.
                    if (computerEntry != null)
                    {
                        if (computerEntry.ComputerName == computerName)
                        {
                            if (!computerEntry.IsConnected)
                            {
                                classTree.SelectedNode = node;
                                selectedNodeFound = true;
                                break;
                            }
                        }
                    }
                }
                // The flag is needed because SelectedNode may already point at an unrelated node
                // from before this call.
                if (classTree.SelectedNode != null && selectedNodeFound != false)
                {
                    TreeNode selectNode = classTree.SelectedNode;

                    // The reused node takes the new path as its key, the new display name as its
                    // text, and the new settings as its Tag.
                    selectNode.Name = settings.ComputerDirectoryEntry.Path;
                    selectNode.Text = settings.ComputerDirectoryEntry.DisplayName;
                    selectNode.Tag = settings;
                    PopulateNode(selectNode);
                    selectNode.Expand();
                    classTree.Focus();
                }
                else
                {
                    // The new node is populated, expanded and selected before it is added to the
                    // root collection.
                    TreeNode newNode = CreateNode(settings);

                    PopulateNode(newNode);
                    newNode.Expand();
                    classTree.Focus();

                    // select the new node
                    classTree.SelectedNode = newNode;
                    classTree.Nodes.Add(newNode);
                }
                // Sorting after the add keeps the roots ordered, so the new node does not stay at
                // the end.
                classTree.Sort();
                if (classTree.SelectedNode != null)
                {
                    classTree.BackColor = defaultNodeColor;
                    classTree.SelectedNode.BackColor = defaultNodeColor;
                    // GetNodeCount(true) counts all descendants, so a node with 3 children that
                    // each have 2 children shows "9 items".
                    detailsGroup.Text = string.Format("{0} {1}", classTree.SelectedNode.GetNodeCount(true), "items");
                    // This cast needs the selected node's Tag to be a ConnectionSettings; a reused
                    // node had its Tag set to settings above.
                    breadcrumbBox.Text = ((ConnectionSettings)classTree.SelectedNode.Tag).ComputerDirectoryEntry.Path;
                    breadcrumbBox.Enabled = true;
                    nonaryLabel.Enabled = true;
                    nonaryTextBox.Enabled = true;
                    browseButton2.Visible = true;
                    actionButton.Enabled = true;
                }
                // The settings are marked connected only after the tree and controls have been
                // updated.
                settings.IsConnected = true;
                if (settings.ClassInfo != null && settings.ClassInfo.NeedsLoad)
                {
                    // IsAutoRefresh records whether this connection triggered the pending class
                    // load.
                    IsAutoRefresh = true;
                    LoadManagementClass(settings.ClassInfo);
                }
                else
                {
                    IsAutoRefresh = false;
                }
                backItem.BackColor = SystemColors.Control;
                backItem.Text = "Back";
            }
            catch (UnauthorizedAccessException uacEx)
            {
                // The target and account are included so the message shows which connection
                // failed.
                string msg = "\r\nMake sure you have the right permissions.  Also make sure you have the right Explorer instance for the connected machine.  The best fix is to restart the program.\r\n\r\nTARGET " + computerName + "\r\n\r\nComputerString " + path + "\r\n\r\nERROR " + uacEx.ToString();
                MessageBox.Show(msg, "Unauthorized Access", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (ManagementException mgmtEx)
            {
                string msg = "\r\nMake sure you have the right permissions.  Also make sure you have the right Explorer instance for the connected machine.  The best fix is to restart the program.\r\n\r\nTARGET " + computerName + "\r\n\r\nComputerString " + path + "\r\n\r\nERROR " + mgmtEx.ToString();
                MessageBox.Show(msg, "Management Problem", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                string msg = "\r\nMake sure you have the right permissions.  Also make sure you have the right Explorer instance for the connected machine.  The best fix is to restart the program.\r\n\r\nTARGET " + computerName + "\r\n\r\nComputerString " + path + "\r\n\r\nERROR " + comEx.ToString();

                MessageBox.Show(msg, "COM Problemmm", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                string msg = "\r\nMake sure you have the right permissions.  Also make sure you have the right Explorer instance for the connected machine.  The best fix is to restart the program.\r\n\r\nTARGET " + computerName + "\r\n\r\nComputerString " + path + "\r\n\r\nERROR " + ex.ToString();
                MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Binds the class at info.Path and fetches it. Only on success does it store the class and
        /// clear NeedsLoad. Any exception is swallowed, which leaves NeedsLoad as it was and the
        /// class unset.
        /// </summary>
        void LoadManagementClass(ConnectionInfo info)
        {
            try
            {
                // The same path serves both as the scope and as the class path.
                ManagementScope scope = new ManagementScope(info.Path, info.Options);
                ManagementClass managementClass = new ManagementClass(scope, new ManagementPath(info.Path), new ObjectGetOptions());
                // Get fetches the class now, so a bad path or access failure lands in the catch
                // here rather than on later use.
                managementClass.Get();
                info.ManagementClass = managementClass;
                info.NeedsLoad = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the group caption and then resets the labels through ResetLabels.
        /// </summary>
        void InitializeGroupBox()
        {
            detailGroup.Text = "Details";
            ResetLabels();
        }
    }
}
