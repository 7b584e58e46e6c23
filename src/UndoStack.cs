using System.Collections.Generic;
namespace App { internal sealed class UndoStack { internal static bool MoveNext(ref SortedDictionary<string, string>.KeyCollection.Enumerator enumerator) { return enumerator.MoveNext(); } } }
