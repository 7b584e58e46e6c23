using System.Management;
namespace App { internal sealed class EnumeratorCursor { internal static bool Invoke(ManagementObjectCollection.ManagementObjectEnumerator enumerator) { return enumerator.MoveNext(); } internal static bool Call(ManagementObjectCollection.ManagementObjectEnumerator enumerator) { return enumerator.MoveNext(); } } }
