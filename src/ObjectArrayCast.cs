using System.Management;
internal sealed class ObjectArrayCast { internal static ManagementBaseObject[] CastToManagementBaseObjectArray(object value) { return (ManagementBaseObject[])value; } internal static object[] CastToObjectArray(object value) { return (object[])value; } }
