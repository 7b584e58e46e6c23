using NetFwTypeLib;
namespace App { internal sealed class ProcessMonitor { internal static NET_FW_IP_VERSION_ Invoke(INetFwService service) { return service.IpVersion; } } }
