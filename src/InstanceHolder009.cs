using System.Text.RegularExpressions;
namespace App { internal sealed class InstanceHolder009 { internal static string Replace(string input, string pattern, string replacement, RegexOptions options) { return Regex.Replace(input, pattern, replacement, options); } } }
