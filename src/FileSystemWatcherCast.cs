using System.IO;
namespace App { internal sealed class FileSystemWatcherCast { internal static FileSystemWatcher TryCastToFileSystemWatcher(object value) { return value as FileSystemWatcher; } } }
