using NetFwTypeLib;
namespace App { internal sealed class ComponentHolder120 { internal static NET_FW_SCOPE_ Invoke(INetFwRemoteAdminSettings settings) { return settings.Scope; } } }
