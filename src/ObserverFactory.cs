using System.Management;
namespace App { internal sealed class ObserverFactory { internal static ManagementOperationObserver Invoke() { return new ManagementOperationObserver(); } } }
