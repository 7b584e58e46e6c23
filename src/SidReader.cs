using System.Security.Principal;
using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class SidReader { internal static SecurityIdentifier Invoke(Principal principal) { return principal.Sid; } } }
