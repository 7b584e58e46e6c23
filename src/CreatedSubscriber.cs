using System.IO;
namespace App { internal sealed class CreatedSubscriber { internal static void Invoke(FileSystemWatcher watcher, FileSystemEventHandler handler) { watcher.Changed += handler; } internal static void Call(FileSystemWatcher watcher, FileSystemEventHandler handler) { watcher.Changed += handler; } } }
