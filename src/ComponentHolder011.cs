using System.Collections.Generic;
using System.IO;
namespace App { internal sealed class ComponentHolder011 { internal static FileSystemWatcher Call(List<FileSystemWatcher> list, int index) { return list[index]; } } }
