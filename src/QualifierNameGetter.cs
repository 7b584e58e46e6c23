using System.Management;
namespace App { internal sealed class QualifierNameGetter { internal static string Invoke(QualifierData qualifier) { return qualifier.Name; } } }
