using System.Management;
namespace App { internal sealed class AnchorPoint { internal static string Invoke(PropertyData property) { return property.Origin; } } }
