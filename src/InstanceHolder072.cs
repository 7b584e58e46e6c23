using System.Collections.Generic;
namespace App { internal sealed class InstanceHolder072 { internal static void Invoke(List<string> list) { list.Clear(); } } }
