using System.IO;
namespace App { internal sealed class ChangeTypeGetter { internal static WatcherChangeTypes Invoke(FileWatcher fileWatcher) { return fileWatcher.ChangeTypes; } internal static WatcherChangeTypes Call(FileWatcher fileWatcher) { return fileWatcher.ChangeTypes; } } }
