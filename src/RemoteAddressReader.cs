using NetFwTypeLib;
namespace App { internal sealed class RemoteAddressReader { internal static string Invoke(INetFwRemoteAdminSettings settings) { return settings.RemoteAddresses; } } }
