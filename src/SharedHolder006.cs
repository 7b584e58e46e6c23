namespace App { internal sealed class SharedHolder006 { internal static void Invoke(PathAvailabilityWatcher watcher, string value) { watcher.Filter = value; } } }
