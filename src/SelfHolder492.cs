using System.Collections.Generic;
namespace App { internal sealed class SelfHolder492 { internal static string Invoke(Dictionary<string, string> dictionary, string key) { return dictionary[key]; } } }
