using System.Collections;
using NetFwTypeLib;
namespace App { internal sealed class ComponentHolder140 { internal static IEnumerator Invoke(INetFwServices services) { return services.GetEnumerator(); } } }
