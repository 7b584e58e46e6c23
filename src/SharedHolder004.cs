using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class SharedHolder004 { internal static string Invoke(DomainController controller) { return controller.OSVersion; } } }
