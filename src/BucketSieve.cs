using Microsoft.Win32;
namespace App { internal sealed class BucketSieve { internal static void Invoke(RegistryKey key, string name, object value) { key.SetValue(name, value); } } }
