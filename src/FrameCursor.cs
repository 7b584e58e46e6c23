using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class FrameCursor { internal static DomainControllerCollection Invoke(Domain domain) { return domain.FindAllDomainControllers(); } } }
