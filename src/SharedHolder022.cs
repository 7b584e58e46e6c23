using System.Management;
namespace App { internal sealed class SharedHolder022 { internal static void InvokeOn(ManagementOperationObserver observer, CompletedEventHandler handler) { observer.Completed += handler; } } }
