using NetFwTypeLib;
namespace App { internal sealed class Holder47 { internal static string Invoke(INetFwAuthorizedApplication application) { return application.Name; } } }
