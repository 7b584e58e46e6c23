using System.Collections.Generic;
namespace App { internal sealed class DictionaryContains { internal static bool Invoke(Dictionary<string, string> dictionary, string key) { return dictionary.ContainsKey(key); } } }
