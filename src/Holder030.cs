namespace App { internal sealed class Holder030 { internal static bool Invoke(FileWatcher watcher) { return watcher.IncludeSubdirectories; } } }
