using System.Collections.Generic;
namespace App { internal sealed class ListEnumeratorFactory { internal static List<string>.Enumerator Call(List<string> list) { return list.GetEnumerator(); } internal static List<string>.Enumerator Invoke(List<string> list) { return list.GetEnumerator(); } } }
