using NetFwTypeLib;
namespace App { internal sealed class ServiceAddressReader { internal static string Invoke(INetFwService service) { return service.RemoteAddresses; } } }
