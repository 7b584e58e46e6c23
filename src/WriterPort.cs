using System.Management;
namespace App { internal sealed class WriterPort { internal static ManagementScope Invoke(string path, ConnectionOptions options) { return new ManagementScope(path, options); } } }
