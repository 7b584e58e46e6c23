using System.Collections.Generic;
namespace App { internal sealed class SharedHolder080 { internal static string GetCurrent(ref SortedDictionary<string, string>.KeyCollection.Enumerator enumerator) { return enumerator.Current; } } }
