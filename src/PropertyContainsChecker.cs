using System.DirectoryServices;
namespace App { internal sealed class PropertyContainsChecker { internal static bool Invoke(PropertyCollection properties, string name) { return properties.Contains(name); } } }
