// Stands in for the WMI System.Management assembly: a WMI service with an empty repository.
namespace System.Management
{
    public enum ImpersonationLevel
    {
        Default = 0,
        Anonymous = 1,
        Identify = 2,
        Impersonate = 3,
        Delegate = 4,
    }

    public enum AuthenticationLevel
    {
        Unchanged = -1,
        Default = 0,
        None = 1,
        Connect = 2,
        Call = 3,
        Packet = 4,
        PacketIntegrity = 5,
        PacketPrivacy = 6,
    }

    /// <summary>The settings of a connection to WMI.</summary>
    public class ConnectionOptions
    {
        private string password;

        public string Username { get; set; }

        // Write-only, as in WMI.
        public string Password { set { password = value; } }

        public string Authority { get; set; }

        public ImpersonationLevel Impersonation { get; set; } = ImpersonationLevel.Impersonate;

        public AuthenticationLevel Authentication { get; set; } = AuthenticationLevel.Unchanged;

        public bool EnablePrivileges { get; set; }
    }

    /// <summary>A WMI namespace on a computer. Connecting to it always succeeds.</summary>
    public class ManagementScope
    {
        public ManagementScope() : this((ManagementPath)null, null)
        {
        }

        public ManagementScope(string path) : this(path, null)
        {
        }

        public ManagementScope(string path, ConnectionOptions options) : this(path == null ? null : new ManagementPath(path), options)
        {
        }

        public ManagementScope(ManagementPath path) : this(path, null)
        {
        }

        public ManagementScope(ManagementPath path, ConnectionOptions options)
        {
            // Without a path the scope is the local computer's default namespace.
            Path = path ?? new ManagementPath(@"\\.\root\cimv2");
            Options = options ?? new ConnectionOptions();
        }

        public ManagementPath Path { get; }

        public ConnectionOptions Options { get; set; }

        public bool IsConnected { get; private set; }

        public void Connect()
        {
            IsConnected = true;
        }
    }
}
