using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class InstanceHolder021 { internal static GroupPrincipal InvokeStatic(PrincipalContext context, string identityValue) { return GroupPrincipal.FindByIdentity(context, identityValue); } } }
