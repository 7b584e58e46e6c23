using System.Collections.Generic;
namespace App { internal sealed class Holder086 { internal static bool Invoke(SortedDictionary<string, string> dictionary, string key) { return dictionary.ContainsKey(key); } internal static bool ContainsKey(SortedDictionary<string, string> dictionary, string key) { return dictionary.ContainsKey(key); } } }
