using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class Holder1362 { internal static string Invoke(DomainController controller) { return controller.IPAddress; } } }
