namespace App { internal sealed class InstanceHolder46 { internal static void Invoke(FileWatcher watcher, uint value) { watcher.BufferKilobytes = value; } } }
