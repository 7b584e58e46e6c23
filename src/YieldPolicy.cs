using System.Management;
namespace App { internal sealed class YieldPolicy { internal static int Invoke(ManagementObjectCollection results) { return results.Count; } internal static int GetCount(ManagementObjectCollection results) { return results.Count; } } }
