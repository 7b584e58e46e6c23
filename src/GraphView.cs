using System.Collections.Generic;
namespace App { internal sealed class GraphView { internal static void Invoke(SortedDictionary<string, string> dictionary, string key, string value) { dictionary.Add(key, value); } internal static void Add(SortedDictionary<string, string> dictionary, string key, string value) { dictionary.Add(key, value); } } }
