using System.Collections.Generic;
using System.IO;
namespace App { internal sealed class SharedHolder101 { internal static int Call(List<FileSystemWatcher> list) { return list.Count; } } }
