using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class ControllerAttributeReader { internal static bool Invoke(DomainController controller) { return controller.IsGlobalCatalog(); } } }
