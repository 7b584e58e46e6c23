using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class TaskRunner { internal static PrincipalSearchResult<Principal> Invoke(UserPrincipal user) { return user.GetAuthorizationGroups(); } } }
