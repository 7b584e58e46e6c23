namespace App { internal sealed class InstanceHolder146 { internal static void InvokeOn(ManagementObjectTag tag, bool value) { tag.IsLoading = value; } } }
