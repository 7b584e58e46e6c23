using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class InstanceHolder021 { internal static GroupPrincipal FindByIdentity(PrincipalContext context, string identityValue) { return GroupPrincipal.FindByIdentity(context, identityValue); } } }
