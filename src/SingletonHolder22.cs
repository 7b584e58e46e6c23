using System.Collections.Generic;
using System.IO;
namespace App { internal sealed class SingletonHolder22 { internal static void Call(List<FileSystemWatcher> list, FileSystemWatcher item) { list.Add(item); } } }
