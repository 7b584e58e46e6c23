using System.ServiceProcess;
namespace App { internal sealed class StaticHolder020 { internal static string Invoke(ServiceController service) { return service.ServiceName; } } }
