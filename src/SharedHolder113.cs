using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class SharedHolder113 { internal static UserPrincipal Call(PrincipalContext context, string identityValue) { return UserPrincipal.FindByIdentity(context, identityValue); } } }
