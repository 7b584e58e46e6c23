using System.Management;
namespace App { internal sealed class CursorHolder { internal static ManagementObjectCollection.ManagementObjectEnumerator Invoke(ManagementObjectCollection collection) { return collection.GetEnumerator(); } } }
