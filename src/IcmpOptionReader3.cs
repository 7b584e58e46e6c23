using NetFwTypeLib;
namespace App { internal sealed class IcmpOptionReader3 { internal static bool Invoke(INetFwIcmpSettings settings) { return settings.AllowInboundRouterRequest; } } }
