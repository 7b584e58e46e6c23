using NetFwTypeLib;
namespace App { internal sealed class EventBus { internal static string Invoke(INetFwAuthorizedApplication application) { return application.ProcessImageFileName; } } }
