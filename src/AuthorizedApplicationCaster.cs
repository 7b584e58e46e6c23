using NetFwTypeLib;
namespace App { internal sealed class AuthorizedApplicationCaster { internal static INetFwAuthorizedApplication CastToAuthorizedApplication(object value) { return (INetFwAuthorizedApplication)value; } } }
