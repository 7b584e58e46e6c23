using System.Management;
namespace App { internal sealed class TableCursor { internal static void InvokeOn(ManagementOperationObserver observer, ObjectReadyEventHandler handler) { observer.ObjectReady += handler; } } }
