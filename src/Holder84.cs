using System.IO;
namespace App { internal sealed class Holder84 { internal static void Invoke(FileSystemWatcher watcher, RenamedEventHandler handler) { watcher.Renamed += handler; } } }
