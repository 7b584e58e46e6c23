using Microsoft.Win32;
namespace App { internal sealed class InstanceHolder1172 { internal static object Invoke(RegistryKey key, string name, object defaultValue) { return key.GetValue(name, defaultValue); } } }
