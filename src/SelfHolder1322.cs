using System.Collections.Generic;
namespace App { internal sealed class SelfHolder1322 { internal static string Invoke(Dictionary<int, string> table, int key) { return table[key]; } } }
