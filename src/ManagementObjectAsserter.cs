using System.Management;
namespace App { internal sealed class ManagementObjectAsserter { internal static ManagementObject AsManagementObject(object value) { return value as ManagementObject; } } }
