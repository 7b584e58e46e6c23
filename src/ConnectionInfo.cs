using System.Management;

namespace App
{
    /// <summary>
    /// A class of the WMI tree still to be loaded: its path, the options to connect with, and the
    /// class once it is loaded.
    /// </summary>
    public sealed class ConnectionInfo
    {
        public string Path;
        public ConnectionOptions Options;
        public ManagementClass ManagementClass;
        public ManagementScope Target;
        public bool NeedsLoad = true;
    }
}
