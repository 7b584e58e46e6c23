using NetFwTypeLib;
namespace App { internal sealed class Holder123 { internal static int Invoke(INetFwServices services) { return services.Count; } } }
