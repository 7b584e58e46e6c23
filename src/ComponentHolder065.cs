using Microsoft.Win32;
namespace App { internal sealed class ComponentHolder065 { internal static RegistryKey Invoke(RegistryKey key, string name, bool writable) { return key.OpenSubKey(name, writable); } } }
