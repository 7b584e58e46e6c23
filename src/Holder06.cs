using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class Holder06 { internal static bool? Invoke(UserPrincipal user) { return user.Enabled; } } }
