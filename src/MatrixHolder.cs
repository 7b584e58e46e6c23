using System.Management;
namespace App { internal sealed class MatrixHolder { internal static QualifierDataCollection.QualifierDataEnumerator Invoke(QualifierDataCollection qualifiers) { return qualifiers.GetEnumerator(); } } }
