using System.Management;
namespace App { internal sealed class Holder69 { internal static string GetClassName(ManagementPath path) { return path.ClassName; } } }
