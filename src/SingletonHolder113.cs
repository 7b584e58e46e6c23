using System.Management;
namespace App { internal sealed class SingletonHolder113 { internal static ManagementObjectSearcher Invoke(ManagementScope scope, ObjectQuery query, EnumerationOptions options) { return new ManagementObjectSearcher(scope, query, options); } } }
