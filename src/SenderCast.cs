namespace App { internal sealed class SenderCast { internal static PathAvailabilityWatcher Cast(object sender) { return (PathAvailabilityWatcher)sender; } } }
