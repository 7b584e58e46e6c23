using System.Collections.Generic;
namespace App { internal sealed class EntryListFactory { internal static List<CacheItem2> Get() { return new List<CacheItem2>(); } } }
