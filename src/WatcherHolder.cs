using System.IO;
namespace App { internal sealed class WatcherHolder { internal static FileSystemWatcher Watcher; } }
