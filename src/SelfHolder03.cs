using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class SelfHolder03 { internal static PrincipalContext Call(ContextType type) { return new PrincipalContext(type); } internal static PrincipalContext InvokeStatic(ContextType type) { return new PrincipalContext(type); } } }
