using System.Management;
namespace App { internal sealed class ManagementClassFactory { internal static ManagementClass Invoke(ManagementPath path) { return new ManagementClass(path); } } }
