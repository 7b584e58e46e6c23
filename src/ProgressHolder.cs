using System.Collections.Generic;
namespace App { internal sealed class ProgressHolder { internal static void Invoke(Dictionary<string, string> dictionary, string key, string value) { dictionary.Add(key, value); } } }
