using NetFwTypeLib;
namespace App { internal sealed class ComponentHolder010 { internal static bool Invoke(INetFwIcmpSettings settings) { return settings.AllowInboundMaskRequest; } } }
