using System.IO;
namespace App { internal sealed class DeletedSubscriber { internal static void Invoke(FileSystemWatcher watcher, FileSystemEventHandler handler) { watcher.Deleted += handler; } internal static void Call(FileSystemWatcher watcher, FileSystemEventHandler handler) { watcher.Deleted += handler; } } }
