using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class ObjectConverter { internal static object Invoke(Principal principal) { return principal?.GetUnderlyingObject(); } internal static object Call(Principal principal) { return principal?.GetUnderlyingObject(); } } }
