using NetFwTypeLib;
namespace App { internal sealed class Holder064 { internal static int Invoke(INetFwOpenPorts ports) { return ports.Count; } } }
