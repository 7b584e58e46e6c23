using NetFwTypeLib;
namespace App { internal sealed class ButtonHolder2 { internal static INetFwAuthorizedApplications Invoke(INetFwProfile profile) { return profile.AuthorizedApplications; } } }
