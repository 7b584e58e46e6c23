using System.Collections.Generic;
namespace App { internal sealed class ExplorerSlot38 { internal static void Invoke(List<PathAvailabilityWatcher> list, PathAvailabilityWatcher item) { list.Add(item); } } }
