using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class Holder082 { internal static string Invoke(DomainController controller) { return controller.SiteName; } } }
