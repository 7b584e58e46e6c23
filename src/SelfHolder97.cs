using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class SelfHolder97 { internal static PrincipalSearchResult<Principal> Invoke(UserPrincipal user) { return user.GetGroups(); } } }
