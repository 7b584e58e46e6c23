using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class GroupFactory { internal static GroupPrincipal Create(PrincipalContext context) { return new GroupPrincipal(context); } } }
