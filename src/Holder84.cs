using System.IO;
namespace App { internal sealed class Holder84 { internal static void Invoke(FileSystemWatcher watcher, RenamedEventHandler handler) { watcher.Renamed += handler; } internal static void Call(FileSystemWatcher watcher, RenamedEventHandler handler) { watcher.Renamed += handler; } } }
