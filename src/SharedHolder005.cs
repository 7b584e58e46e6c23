using NetFwTypeLib;
namespace App { internal sealed class SharedHolder005 { internal static NET_FW_IP_VERSION_ Invoke(INetFwRemoteAdminSettings settings) { return settings.IpVersion; } } }
