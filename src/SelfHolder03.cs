using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class SelfHolder03 { internal static PrincipalContext Create(ContextType type) { return new PrincipalContext(type); } } }
