using System.Collections.Generic;
using System.Linq;

namespace App
{
    /// <summary>
    /// Keeps the names found by the page search and which one is current.
    /// </summary>
    public sealed class PageStore
    {
        public List<string> Names { get; private set; } = new List<string>();

        public int CurrentIndex;

        public void Load(List<CacheItem2> entries)
        {
            Names = entries.Select(entry => entry.Name).ToList();
        }
    }
}
