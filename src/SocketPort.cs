using NetFwTypeLib;
namespace App { internal sealed class SocketPort { internal static string Invoke(INetFwOpenPort port) { return port.RemoteAddresses; } } }
