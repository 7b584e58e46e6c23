using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class ControllerPropertyReader { internal static long Invoke(DomainController controller) { return controller.HighestCommittedUsn; } } }
