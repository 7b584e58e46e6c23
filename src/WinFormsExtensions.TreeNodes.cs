namespace App
{
    using System.Management;
    using System.Windows.Forms;

    public static partial class WinFormsExtensions
    {
        /// <summary>
        /// Gets the top most tree node (the tree node that has no parent).
        /// </summary>
        /// <param name="treeNode">The tree node for which we want to access the top most node.</param>
        /// <returns>The topmost tree node.</returns>
        public static TreeNode GetRootNode(this TreeNode treeNode)
        {
            TreeNode parent = treeNode;

            while (parent.Parent != null)
            {
                parent = parent.Parent;
            }

            return parent;
        }

        /// <summary>
        /// Gets the connection options of the topmost parent node.
        /// </summary>
        /// <param name="treeNode">The tree node.</param>
        /// <returns>The connection options of the topmost parent node.</returns>
        public static ConnectionOptions GetConnectionOptions(TreeNode treeNode)
        {
            // Throws if the root Tag is not a ManagementScopeInfo or is null.
            TreeNode parent = GetRootNode(treeNode);

            return ((ManagementScopeInfo)parent.Tag).Options;
        }

        //// By convention the topmost parent node is the TreeNode which contains the manager (ManagementScopeInfo) instance.
        //// This function retrieves the connection of that manager instance assuming that the passed node is a member of the tree.
        public static ConnectionInfo GetRootScope(TreeNode treeNode)
        {
            // Same walk as GetRootNode; the passed node must not be null.
            TreeNode parent = treeNode;

            while (parent.Parent != null)
            {
                parent = parent.Parent;
            }

            return ((ManagementScopeInfo)parent.Tag).Connection;
        }

        public static bool IsConnectable(TreeNode treeNode)
        {
            // Only nodes tagged with ConnectionSettings that are enabled and not yet connected
            // count as connectable; any other tag gives false.
            ConnectionSettings settings = treeNode.Tag as ConnectionSettings;

            if (settings != null)
            {
                if (settings.IsEnabled)
                {
                    if (!settings.IsConnected)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
