using System.Management;
namespace App { internal sealed class ComponentCaster { internal static ManagementBaseObject CastToManagementBaseObject(object value) { return (ManagementBaseObject)value; } } }
