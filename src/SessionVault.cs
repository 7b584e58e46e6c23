using NetFwTypeLib;
namespace App { internal sealed class SessionVault { internal static bool Invoke(INetFwRemoteAdminSettings settings) { return settings.Enabled; } } }
