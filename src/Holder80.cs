using NetFwTypeLib;
namespace App { internal sealed class Holder80 { internal static string Invoke(INetFwService service) { return service.Name; } } }
