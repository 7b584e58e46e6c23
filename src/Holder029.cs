using System.Collections.Generic;
namespace App { internal sealed class Holder029 { internal static PathAvailabilityWatcher Invoke(List<PathAvailabilityWatcher> list, int index) { return list[index]; } } }
