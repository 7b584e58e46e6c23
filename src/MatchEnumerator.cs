using System.Collections;
using System.Text.RegularExpressions;
namespace App { internal sealed class MatchEnumerator { internal static IEnumerator Invoke(MatchCollection matches) { return matches.GetEnumerator(); } } }
