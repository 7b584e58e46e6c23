using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class SelfHolder47 { internal static string Invoke(PrincipalContext context) { return context.ConnectedServer; } } }
