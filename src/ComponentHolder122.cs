using System.Collections.Generic;
namespace App { internal sealed class ComponentHolder122 { internal static SortedDictionary<string, string>.KeyCollection.Enumerator GetEnumerator(SortedDictionary<string, string>.KeyCollection keys) { return keys.GetEnumerator(); } } }
