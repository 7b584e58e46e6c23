namespace App { internal sealed class AboutBox { internal static uint Invoke(FileWatcher fileWatcher) { return fileWatcher.BufferKilobytes; } } }
