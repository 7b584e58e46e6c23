using System.IO;
namespace App { internal sealed class ShapeHolder { internal static void Invoke(PathAvailabilityWatcher watcher, ErrorEventHandler handler) { watcher.Error += handler; } internal static void Call(FileSystemWatcher watcher, ErrorEventHandler handler) { watcher.Error += handler; } } }
