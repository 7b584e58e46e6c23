using System.Management;
namespace App { internal sealed class Holder135 { internal static object Invoke(PropertyData property) { return property.Value; } internal static object Call(PropertyData property) { return property.Value; } } }
