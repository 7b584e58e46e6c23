using System.Management;

namespace App
{
    /// <summary>
    /// What a connectable node of the WMI tree holds in its Tag: the computer, the options to
    /// connect with, and, once connected, the computer's entry and the class to load. As the
    /// topmost node's Tag it is the tree's manager.
    /// </summary>
    public sealed class ConnectionSettings : ManagementScopeInfo
    {
        public bool IsEnabled;
        public bool IsConnected;
        public string ComputerName;
        public ManagementObjectTag ComputerDirectoryEntry;

        // The class to load after connecting: the manager's connection.
        public ConnectionInfo ClassInfo
        {
            get { return Connection; }
            set { Connection = value; }
        }

        // The computer's entry, under the name the class loader uses.
        public ManagementObjectTag ObjectTag
        {
            get { return ComputerDirectoryEntry; }
        }

        // Takes the user name and security levels of the window's shared options, when it has
        // them.
        public void ApplyOptions(ConnectionOptions options)
        {
            if (options == null)
            {
                return;
            }
            Options.Username = options.Username;
            Options.Impersonation = options.Impersonation;
            Options.Authentication = options.Authentication;
            Options.EnablePrivileges = options.EnablePrivileges;
        }
    }
}
