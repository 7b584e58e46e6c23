using NetFwTypeLib;
namespace App { internal sealed class SingletonHolder128 { internal static NET_FW_SERVICE_TYPE_ Invoke(INetFwService service) { return service.Type; } } }
