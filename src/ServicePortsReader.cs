using NetFwTypeLib;
namespace App { internal sealed class ServicePortsReader { internal static INetFwOpenPorts Invoke(INetFwService service) { return service.GloballyOpenPorts; } } }
