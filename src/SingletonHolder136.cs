using System.Text.RegularExpressions;
namespace App { internal sealed class SingletonHolder136 { internal static int Invoke(Match match) { return match.Length; } } }
