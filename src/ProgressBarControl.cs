using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class ProgressBarControl { internal static PrincipalSearchResult<Principal> Invoke(GroupPrincipal group, bool recursive) { return group.GetMembers(recursive); } internal static PrincipalSearchResult<Principal> GetMembers(GroupPrincipal group, bool recursive) { return group.GetMembers(recursive); } } }
