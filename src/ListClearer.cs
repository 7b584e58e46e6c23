using System.Collections.Generic;
using System.IO;
namespace App { internal sealed class ListClearer { internal static void Call(List<FileSystemWatcher> list) { list.Clear(); } } }
