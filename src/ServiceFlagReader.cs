using NetFwTypeLib;
namespace App { internal sealed class ServiceFlagReader { internal static bool Invoke(INetFwService service) { return service.Enabled; } } }
