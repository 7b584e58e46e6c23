using System.Management;
namespace App { internal sealed class SharedInstanceHolder134 { internal static void InvokeOn(ManagementOperationObserver observer) { observer.Cancel(); } } }
