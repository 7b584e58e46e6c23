using NetFwTypeLib;
namespace App { internal sealed class FirewallPolicyFactory { internal static INetFwPolicy2 CastToFirewallPolicy2(object value) { return (INetFwPolicy2)value; } } }
