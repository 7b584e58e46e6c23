using System.IO;
namespace App { internal sealed class InstanceHolder1062 { internal static FileSystemWatcher Invoke(string path) { return new FileSystemWatcher(path); } } }
