using NetFwTypeLib;
namespace App { internal sealed class ReportSlip { internal static bool Invoke(INetFwIcmpSettings settings) { return settings.AllowOutboundDestinationUnreachable; } } }
