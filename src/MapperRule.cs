using NetFwTypeLib;
namespace App { internal sealed class MapperRule { internal static string Invoke(INetFwAuthorizedApplication application) { return application.RemoteAddresses; } } }
