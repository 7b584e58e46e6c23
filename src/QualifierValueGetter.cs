using System.Management;
namespace App { internal sealed class QualifierValueGetter { internal static object Invoke(QualifierData qualifier) { return qualifier.Value; } } }
