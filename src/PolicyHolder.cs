using System.Management;
namespace App { internal sealed class PolicyHolder { internal static ManagementObjectSearcher Call(string query) { return new ManagementObjectSearcher(query); } } }
