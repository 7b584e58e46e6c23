using NetFwTypeLib;
namespace App { internal sealed class FirewallPortCaster { internal static INetFwOpenPort CastToFirewallOpenPort(object value) { return (INetFwOpenPort)value; } } }
