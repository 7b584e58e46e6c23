using System.Management;
namespace App { internal sealed class InstanceHolder1182 { internal static CimType Invoke(PropertyData property) { return property.Type; } } }
