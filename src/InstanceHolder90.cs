using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class InstanceHolder90 { internal static IEnumerator<UserPrincipal> Call(PrincipalSearchResult<UserPrincipal> result) { return result.GetEnumerator(); } } }
