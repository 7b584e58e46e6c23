using System.Text.RegularExpressions;
namespace App { internal sealed class MatchIndexGetter { internal static int Invoke(Match match) { return match.Index; } } }
