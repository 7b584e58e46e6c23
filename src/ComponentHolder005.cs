using System.Management;
namespace App { internal sealed class ComponentHolder005 { internal static PropertyDataCollection.PropertyDataEnumerator Call(PropertyDataCollection properties) { return properties.GetEnumerator(); } } }
