using System.Management;
namespace App { internal sealed class QueryExecutor { internal static ManagementObjectCollection Invoke(ManagementObjectSearcher searcher) { return searcher.Get(); } internal static ManagementObjectCollection Call(ManagementObjectSearcher searcher) { return searcher.Get(); } } }
