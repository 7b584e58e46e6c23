using NetFwTypeLib;
namespace App { internal sealed class IcmpOptionReader4 { internal static bool Invoke(INetFwIcmpSettings settings) { return settings.AllowInboundTimestampRequest; } } }
