using System.Collections.Generic;
namespace App { internal sealed class PairKeyReader { internal static string Invoke(ref KeyValuePair<string, object> entry) { return entry.Key; } } }
