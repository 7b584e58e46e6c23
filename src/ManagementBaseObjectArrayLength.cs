using System.Management;
namespace App { internal sealed class ManagementBaseObjectArrayLength { internal static int GetManagementBaseObjectArrayLength(ManagementBaseObject[] array) { return array.Length; } } }
