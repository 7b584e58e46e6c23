using System.Management;
namespace App { internal sealed class SharedHolder003 { internal static PropertyDataCollection Invoke(ManagementBaseObject managementObject) { return managementObject.Properties; } internal static PropertyDataCollection Call(ManagementBaseObject managementObject) { return managementObject.Properties; } } }
