using System.Management;
namespace App { internal sealed class SharedHolder130 { internal static void Invoke(Counter counter, ManagementScope scope) { counter.Scope = scope; } } }
