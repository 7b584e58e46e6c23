using System.Collections;
namespace App { internal sealed class TextEditor { internal static bool MoveNext(IEnumerator enumerator) { return enumerator.MoveNext(); } internal static bool Invoke(IEnumerator enumerator) { return enumerator.MoveNext(); } internal static bool Call(IEnumerator enumerator) { return enumerator.MoveNext(); } } }
