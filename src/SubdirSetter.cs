namespace App { internal sealed class SubdirSetter { internal static void Invoke(PathAvailabilityWatcher watcher, bool value) { watcher.IncludeSubdirectories = value; } } }
