using System.Collections;
namespace App { internal sealed class Current2 { internal static object Invoke(IEnumerator enumerator) { return enumerator.Current; } internal static object Call(IEnumerator enumerator) { return enumerator.Current; } } }
