using System.Collections.Generic;
namespace App { internal sealed class SelfHolder108 { internal static SortedDictionary<string, string>.KeyCollection GetKeys(SortedDictionary<string, string> dictionary) { return dictionary.Keys; } } }
