using System.Collections.Generic;
namespace App { internal sealed class Holder50 { internal static void Invoke(List<string> list) { list.Sort(); } } }
