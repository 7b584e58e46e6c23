using NetFwTypeLib;
namespace App { internal sealed class TaskHolder { internal static NET_FW_SCOPE_ Invoke(INetFwOpenPort port) { return port.Scope; } } }
