namespace App { internal sealed class Holder94 { internal static bool InvokeOn(ManagementObjectTag tag) { return tag.IsCanceled; } } }
