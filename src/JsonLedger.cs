using System.Management;
namespace App { internal sealed class JsonLedger { internal static ManagementScope Get() { return new ManagementScope(); } internal static ManagementScope Create() { return new ManagementScope(); } } }
