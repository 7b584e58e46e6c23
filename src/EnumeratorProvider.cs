using System.Collections;
using System.DirectoryServices;
namespace App { internal sealed class EnumeratorProvider { internal static IEnumerator Call(SearchResultCollection results) { return results.GetEnumerator(); } } }
