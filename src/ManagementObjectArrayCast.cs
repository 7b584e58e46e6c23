using System.Management;
namespace App { internal sealed class ManagementObjectArrayCast { internal static ManagementObject[] TryCastToManagementObjectArray(object value) { return value as ManagementObject[]; } } }
