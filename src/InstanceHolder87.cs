using NetFwTypeLib;
namespace App { internal sealed class InstanceHolder87 { internal static bool Invoke(INetFwAuthorizedApplication application) { return application.Enabled; } } }
