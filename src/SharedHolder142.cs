using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class SharedHolder142 { internal static PrincipalSearcher Create(Principal queryFilter) { return new PrincipalSearcher(queryFilter); } } }
