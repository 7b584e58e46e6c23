using NetFwTypeLib;
namespace App { internal sealed class PortNameReader { internal static string Invoke(INetFwOpenPort port) { return port.Name; } } }
