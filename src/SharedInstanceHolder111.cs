using System.Collections.Generic;
namespace App { internal sealed class SharedInstanceHolder111 { internal static IEnumerator<MemoryItem> Invoke(IEnumerable<MemoryItem> items) { return items.GetEnumerator(); } } }
