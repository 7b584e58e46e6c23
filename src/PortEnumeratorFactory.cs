using System.Collections;
using NetFwTypeLib;
namespace App { internal sealed class PortEnumeratorFactory { internal static IEnumerator Invoke(INetFwOpenPorts ports) { return ports.GetEnumerator(); } } }
