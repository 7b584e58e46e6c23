using NetFwTypeLib;
namespace App { internal sealed class IcmpOptionReader1 { internal static bool Invoke(INetFwIcmpSettings settings) { return settings.AllowRedirect; } } }
