using System.IO;
namespace App { internal sealed class ChangedSubscriber { internal static void Invoke(FileSystemWatcher watcher, FileSystemEventHandler handler) { watcher.Created += handler; } internal static void Call(FileSystemWatcher watcher, FileSystemEventHandler handler) { watcher.Created += handler; } } }
