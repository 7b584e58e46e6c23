using System.Management;
namespace App { internal sealed class EnumeratorMover { internal static bool Invoke(QualifierDataCollection.QualifierDataEnumerator enumerator) { return enumerator.MoveNext(); } } }
