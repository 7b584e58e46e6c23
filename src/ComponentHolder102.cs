using System.Security.Principal;
namespace App { internal sealed class ComponentHolder102 { internal static string Invoke(SecurityIdentifier sid) { return sid.ToString(); } } }
