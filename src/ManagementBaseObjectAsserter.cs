using System.Management;
namespace App { internal sealed class ManagementBaseObjectAsserter { internal static ManagementBaseObject AsManagementBaseObject(object value) { return value as ManagementBaseObject; } } }
