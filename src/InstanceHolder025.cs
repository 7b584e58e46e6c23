using System.DirectoryServices;
namespace App { internal sealed class InstanceHolder025 { internal static object Invoke(PropertyValueCollection values, int index) { return values[index]; } } }
