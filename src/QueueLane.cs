namespace App { internal sealed class QueueLane { internal static bool InvokeOn(ManagementObjectTag tag) { return tag.IsLoading; } } }
