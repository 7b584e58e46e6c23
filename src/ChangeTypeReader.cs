using System.IO;
namespace App { internal sealed class ChangeTypeReader { internal static WatcherChangeTypes Invoke(FileSystemEventArgs args) { return args.ChangeType; } internal static WatcherChangeTypes Call(FileSystemEventArgs args) { return args.ChangeType; } } }
