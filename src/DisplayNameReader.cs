using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class DisplayNameReader { internal static string Invoke(Principal principal) { return principal.DisplayName; } } }
