using NetFwTypeLib;
namespace App { internal sealed class ServiceOptionReader { internal static bool Invoke(INetFwService service) { return service.Customized; } } }
