namespace App { internal sealed class BridgeDock { internal static bool Invoke(PathAvailabilityEventArgs args) { return args.PathIsAvailable; } } }
