using NetFwTypeLib;
namespace App { internal sealed class SharedInstanceHolder038 { internal static bool Invoke(INetFwOpenPort port) { return port.Enabled; } } }
