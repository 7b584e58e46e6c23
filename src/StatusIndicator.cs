using System.Management;
namespace App { internal sealed class StatusIndicator { internal static QualifierDataCollection Invoke(PropertyData property) { return property.Qualifiers; } } }
