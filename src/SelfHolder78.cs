using System.Collections.Generic;
namespace App { internal sealed class SelfHolder78 { internal static string[] Invoke(List<string> list) { return list.ToArray(); } } }
