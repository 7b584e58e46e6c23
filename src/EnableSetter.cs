using System.IO;
namespace App { internal sealed class EnableSetter { internal static void Invoke(FileSystemWatcher watcher, bool value) { watcher.EnableRaisingEvents = value; } internal static void Call(FileSystemWatcher watcher, bool value) { watcher.EnableRaisingEvents = value; } } }
