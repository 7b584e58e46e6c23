using System.IO;
namespace App { internal sealed class HeaderHolder { internal static void Invoke(FileSystemWatcher watcher, int value) { watcher.InternalBufferSize = value; } internal static void Call(FileSystemWatcher watcher, int value) { watcher.InternalBufferSize = value; } } }
