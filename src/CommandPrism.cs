using NetFwTypeLib;
namespace App { internal sealed class CommandPrism { internal static bool Invoke(INetFwIcmpSettings settings) { return settings.AllowOutboundPacketTooBig; } } }
