using NetFwTypeLib;
namespace App { internal sealed class ListRing { internal static bool Invoke(INetFwIcmpSettings settings) { return settings.AllowOutboundTimeExceeded; } } }
