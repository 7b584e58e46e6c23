using System.Management;
namespace App { internal sealed class OptionsGetter { internal static ObjectGetOptions Invoke(ManagementObject managementObject) { return managementObject.Options; } } }
