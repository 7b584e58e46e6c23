using System.Collections.Generic;
namespace App { internal sealed class StaticHolder127 { internal static MemoryItem Invoke(IEnumerator<MemoryItem> enumerator) { return enumerator.Current; } } }
