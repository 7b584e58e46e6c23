using System.Management;
namespace App { internal sealed class CursorHolder { internal static ManagementObjectCollection.ManagementObjectEnumerator Invoke(ManagementObjectCollection collection) { return collection.GetEnumerator(); } internal static ManagementObjectCollection.ManagementObjectEnumerator Call(ManagementObjectCollection collection) { return collection.GetEnumerator(); } } }
