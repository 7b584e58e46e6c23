using NetFwTypeLib;
namespace App { internal sealed class InstanceHolder107 { internal static bool Invoke(INetFwIcmpSettings settings) { return settings.AllowOutboundSourceQuench; } } }
