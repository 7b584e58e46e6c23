using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class Holder099 { internal static string Invoke(Domain domain) { return domain.Name; } } }
