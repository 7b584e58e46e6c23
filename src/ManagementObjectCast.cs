using System.Management;
namespace App { internal sealed class ManagementObjectCast { internal static ManagementObject CastToManagementObject(object value) { return (ManagementObject)value; } } }
