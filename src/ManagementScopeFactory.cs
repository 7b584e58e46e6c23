using System.Management;
namespace App { internal sealed class ManagementScopeFactory { internal static ManagementScope Invoke(string path) { return new ManagementScope(path); } internal static ManagementScope Call(string path) { return new ManagementScope(path); } } }
