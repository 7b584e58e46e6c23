using System.Management;
namespace App { internal sealed class SingletonHolder41 { internal static PropertyData Invoke(PropertyDataCollection properties, string name) { return properties[name]; } } }
