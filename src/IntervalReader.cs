namespace App { internal sealed class IntervalReader { internal static int Invoke(FileWatcher watcher) { return watcher.CheckInterval; } } }
