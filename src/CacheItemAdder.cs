using System.Collections.Generic;
namespace App { internal sealed class CacheItemAdder { internal static void Invoke(List<CacheItem2> entries, CacheItem2 entry) { entries.Add(entry); } } }
