using NetFwTypeLib;
namespace App { internal sealed class PortOptionReader { internal static bool Invoke(INetFwOpenPort port) { return port.BuiltIn; } } }
