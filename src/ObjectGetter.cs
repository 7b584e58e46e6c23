using System.Management;
namespace App { internal sealed class ObjectGetter { internal static void Get(ManagementObject managementObject) { managementObject.Get(); } internal static void Call(ManagementObject managementObject) { managementObject.Get(); } } }
