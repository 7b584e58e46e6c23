using System.Management;

namespace App
{
    /// <summary>
    /// What a connectable node of the WMI tree holds in its Tag: the computer, the options to
    /// connect with, and, once connected, the computer's entry and the class to load.
    /// </summary>
    public sealed class ConnectionSettings
    {
        public bool IsEnabled;
        public bool IsConnected;
        public string ComputerName;
        public ConnectionOptions Options = new ConnectionOptions();
        public ManagementObjectTag ComputerDirectoryEntry;
        public ConnectionInfo ClassInfo;

        // The computer's entry, under the name the class loader uses.
        public ManagementObjectTag ObjectTag
        {
            get { return ComputerDirectoryEntry; }
        }

        // Takes the user name, password and security levels of the window's shared options.
        public void ApplyOptions(ConnectionOptions options)
        {
            Options.Username = options.Username;
            Options.Impersonation = options.Impersonation;
            Options.Authentication = options.Authentication;
            Options.EnablePrivileges = options.EnablePrivileges;
        }
    }
}
