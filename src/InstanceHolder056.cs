using System.IO;
namespace App { internal sealed class InstanceHolder056 { internal static void Invoke(FileSystemWatcher watcher) { watcher.Dispose(); } } }
