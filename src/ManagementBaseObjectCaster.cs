using System.Management;
namespace App { internal sealed class ManagementBaseObjectCaster { internal static ManagementBaseObject CastToManagementBaseObject(object value) { return (ManagementBaseObject)value; } } }
