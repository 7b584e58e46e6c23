using System.Management;
namespace App { internal sealed class PropertyReader { internal static object Invoke(ManagementBaseObject obj, string propertyName) { return obj[propertyName]; } } }
