using System.Collections.Generic;
namespace App { internal sealed class DropTarget { internal static Dictionary<int, string> Invoke(Dictionary<string, Dictionary<int, string>> tables, string name) { return tables[name]; } } }
