using System.Management;
namespace App { internal sealed class StaticHolder040 { internal static ManagementBaseObject Invoke(ManagementObjectCollection.ManagementObjectEnumerator enumerator) { return enumerator.Current; } internal static ManagementBaseObject Call(ManagementObjectCollection.ManagementObjectEnumerator enumerator) { return enumerator.Current; } } }
