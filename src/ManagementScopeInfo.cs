using System.Management;

namespace App
{
    /// <summary>
    /// The manager kept in the Tag of a WMI tree's topmost node: its connection and options.
    /// </summary>
    public class ManagementScopeInfo
    {
        public ConnectionOptions Options = new ConnectionOptions();
        public ConnectionInfo Connection;
    }
}
