using System.DirectoryServices;
namespace App { internal sealed class Holder014 { internal static object Invoke(PropertyValueCollection values) { return values.Value; } internal static object Call(PropertyValueCollection values) { return values.Value; } } }
