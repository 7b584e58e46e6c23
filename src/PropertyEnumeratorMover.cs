using System.Management;
namespace App { internal sealed class PropertyEnumeratorMover { internal static bool Call(PropertyDataCollection.PropertyDataEnumerator enumerator) { return enumerator.MoveNext(); } } }
