using NetFwTypeLib;
namespace App { internal sealed class DataVault { internal static int Invoke(INetFwOpenPort port) { return port.Port; } } }
