using System.Management;
namespace App { internal sealed class StaticHolder105 { internal static void InvokeOn(ManagementObjectSearcher searcher, ManagementOperationObserver observer) { searcher.Get(observer); } } }
