using System.Collections;
using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class StaticHolder025 { internal static IEnumerator Invoke(DomainControllerCollection controllers) { return controllers.GetEnumerator(); } } }
