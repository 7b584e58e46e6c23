using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class SelfHolder292 { internal static UserPrincipal Create(PrincipalContext context) { return new UserPrincipal(context); } } }
