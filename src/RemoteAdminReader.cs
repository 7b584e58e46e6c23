using NetFwTypeLib;
namespace App { internal sealed class RemoteAdminReader { internal static INetFwRemoteAdminSettings Invoke(INetFwProfile profile) { return profile.RemoteAdminSettings; } } }
