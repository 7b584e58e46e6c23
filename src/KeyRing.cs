using System.Management;
namespace App { internal sealed class KeyRing { internal static ManagementPath Invoke(ManagementBaseObject obj) { return obj.ClassPath; } } }
