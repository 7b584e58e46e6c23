using System.Runtime.Caching;
namespace App { internal sealed class ComponentHolder062 { internal static object InvokeOn(MemoryCache cache, string key) { return cache.Get(key); } } }
