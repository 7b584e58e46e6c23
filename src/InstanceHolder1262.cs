namespace App { internal sealed class InstanceHolder1262 { internal static bool InvokeOn(ManagementObjectTag tag) { return tag.IsLoading; } } }
