using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class CacheHolder { internal static string Invoke(Principal principal) { return principal.DistinguishedName; } } }
