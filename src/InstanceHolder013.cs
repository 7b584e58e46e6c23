using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class InstanceHolder013 { internal static PrincipalSearchResult<Principal> Invoke(PrincipalSearcher searcher) { return searcher.FindAll(); } } }
