using System.Management;
namespace App { internal sealed class InstanceHolder003 { internal static QualifierData Invoke(QualifierDataCollection.QualifierDataEnumerator enumerator) { return enumerator.Current; } } }
