using Microsoft.Win32;
namespace App { internal sealed class ExplorerSlot123 { internal static RegistryKey Invoke(RegistryKey key, string name) { return key.CreateSubKey(name); } } }
