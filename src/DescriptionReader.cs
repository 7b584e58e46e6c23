using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class DescriptionReader { internal static string Invoke(Principal principal) { return principal.Description; } } }
