using System.Collections.Generic;
internal sealed class ListAdder { internal static void Invoke(List<string> list, string item) { list.Add(item); } }
