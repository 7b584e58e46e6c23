using NetFwTypeLib;
namespace App { internal sealed class StaticHolder097 { internal static INetFwProfile Invoke(INetFwPolicy policy) { return policy.CurrentProfile; } } }
