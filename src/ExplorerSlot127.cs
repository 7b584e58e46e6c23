using System.Collections.Generic;
namespace App { internal sealed class ExplorerSlot127 { internal static void Invoke(List<PathAvailabilityWatcher> list) { list.Clear(); } } }
