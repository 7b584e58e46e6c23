namespace App { internal sealed class HasDisposeFlag { internal static bool Invoke(FileWatcher watcher) { return watcher.WatchForDisposed; } } }
