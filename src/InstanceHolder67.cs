using NetFwTypeLib;
namespace App { internal sealed class InstanceHolder67 { internal static NET_FW_SCOPE_ Invoke(INetFwService service) { return service.Scope; } } }
