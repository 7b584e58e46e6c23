using System.Runtime.Caching;

namespace App
{
    /// <summary>
    /// Helpers for the main window's memory caches.
    /// </summary>
    public static class CacheHelpers
    {
        /// <summary>Creates the value for a cache key that is not cached yet.</summary>
        public delegate object CacheEntryFactory(string key);
    }
}
