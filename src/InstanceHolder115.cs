using System.Collections.Generic;
namespace App { internal sealed class InstanceHolder115 { internal static int GetCount(SortedDictionary<string, string> dictionary) { return dictionary.Count; } } }
