using System.Collections.Generic;
namespace App { internal sealed class ListCounter { internal static int Invoke(List<string> list) { return list.Count; } } }
