using NetFwTypeLib;
namespace App { internal sealed class FirewallServiceCaster { internal static INetFwService CastToFirewallService(object value) { return (INetFwService)value; } } }
