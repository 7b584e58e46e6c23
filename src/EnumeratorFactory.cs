using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class EnumeratorFactory { internal static IEnumerator<Principal> Invoke(PrincipalSearchResult<Principal> result) { return result.GetEnumerator(); } internal static IEnumerator<Principal> GetEnumerator(PrincipalSearchResult<Principal> result) { return result.GetEnumerator(); } } }
