using System.Management;
namespace App { internal sealed class SharedHolder102 { internal static string Invoke(PropertyData property) { return property.Name; } internal static string Call(PropertyData property) { return property.Name; } } }
