using System.Collections.Generic;
namespace App { internal sealed class StaticHolder128 { internal static int Invoke(List<CacheItem2> entries) { return entries.Count; } } }
