using System.Management;
namespace App { internal sealed class PropertyEnumeratorCurrent { internal static PropertyData Call(PropertyDataCollection.PropertyDataEnumerator enumerator) { return enumerator.Current; } } }
