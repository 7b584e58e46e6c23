using System.Management;
namespace App { internal sealed class ManagementClassCast { internal static ManagementClass TryCastToManagementClass(object value) { return value as ManagementClass; } } }
