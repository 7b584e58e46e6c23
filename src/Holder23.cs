namespace App { internal sealed class Holder23 { internal static string Invoke(FileWatcher watcher) { return watcher.Filter; } } }
