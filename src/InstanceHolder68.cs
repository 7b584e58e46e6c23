namespace App { internal sealed class InstanceHolder68 { internal static bool Invoke(FileWatcher watcher) { return watcher.WatchForErrors; } } }
