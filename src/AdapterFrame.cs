using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class AdapterFrame { internal static bool Invoke(UserPrincipal user) { return user.LastPasswordSet.HasValue; } } }
