using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class UserEnabledSetter { internal static void Invoke(UserPrincipal user, bool? enabled) { user.Enabled = enabled; } } }
