using NetFwTypeLib;
namespace App { internal sealed class RangeGuide { internal static bool Invoke(INetFwIcmpSettings settings) { return settings.AllowOutboundParameterProblem; } } }
