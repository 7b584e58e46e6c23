namespace App { internal sealed class FilterGetter { internal static string Invoke(FileWatcher fileWatcher) { return fileWatcher.Path; } } }
