using System.Management;
namespace App { internal sealed class QualifierLookup { internal static QualifierData Invoke(QualifierDataCollection qualifiers, string name) { return qualifiers[name]; } } }
