using NetFwTypeLib;
namespace App { internal sealed class IcmpOptionReader2 { internal static bool Invoke(INetFwIcmpSettings settings) { return settings.AllowInboundEchoRequest; } } }
