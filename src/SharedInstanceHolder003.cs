using System.Management;
namespace App { internal sealed class SharedInstanceHolder003 { internal static ManagementObjectSearcher Invoke(ManagementScope scope, ObjectQuery query) { return new ManagementObjectSearcher(scope, query); } internal static ManagementObjectSearcher Create(ManagementScope scope, ObjectQuery query) { return new ManagementObjectSearcher(scope, query); } } }
