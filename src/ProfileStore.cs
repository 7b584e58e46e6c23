using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class ProfileStore { internal static string Invoke(DomainController controller) { return controller.Name; } } }
