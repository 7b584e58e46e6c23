using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class InstanceHolder126 { internal static string Invoke(Principal principal) { return principal.SamAccountName; } internal static string GetName(Principal principal) { return principal.SamAccountName; } internal static string Call(Principal principal) { return principal.SamAccountName; } } }
