using System.DirectoryServices;
namespace App { internal sealed class PhaseHolder { internal static PropertyValueCollection Invoke(PropertyCollection properties, string name) { return properties[name]; } internal static PropertyValueCollection Call(PropertyCollection properties, string name) { return properties[name]; } } }
