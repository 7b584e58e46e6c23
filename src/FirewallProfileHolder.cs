using NetFwTypeLib;
namespace App { internal sealed class FirewallProfileHolder { internal static INetFwProfile ActiveProfile; } }
