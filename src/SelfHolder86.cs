using System.Management;
namespace App { internal sealed class SelfHolder86 { internal static ManagementPath GetClassPath(ManagementBaseObject obj) { return obj.ClassPath; } } }
