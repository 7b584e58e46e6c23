using System;
using System.Runtime.Caching;
namespace App { internal sealed class InstanceHolder62 { internal static void Invoke(CacheItemPolicy policy, TimeSpan expiration) { policy.SlidingExpiration = expiration; } } }
