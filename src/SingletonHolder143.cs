using System.Management;
namespace App { internal sealed class SingletonHolder143 { internal static bool Invoke(PropertyData property) { return property.IsArray; } } }
