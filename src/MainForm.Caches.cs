using System.Runtime.Caching;

namespace App
{
    public sealed partial class MainForm
    {
        // The shared caches of the window and the policy their entries are kept under.
        static MainForm()
        {
            CachePolicy = new CacheItemPolicy();
            PrimaryCache = new MemoryCache("PrimaryCache");
            Cache = new MemoryCache("Cache");
            TertiaryCache = new MemoryCache("TertiaryCache");
        }
    }
}
