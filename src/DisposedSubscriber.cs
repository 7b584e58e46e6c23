using System;
using System.IO;
namespace App { internal sealed class DisposedSubscriber { internal static void Invoke(FileSystemWatcher watcher, EventHandler handler) { watcher.Disposed += handler; } internal static void Call(FileSystemWatcher watcher, EventHandler handler) { watcher.Disposed += handler; } } }
