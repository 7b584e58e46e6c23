using System.Text.RegularExpressions;
namespace App { internal sealed class SchemaHolder { internal static MatchCollection Call(string input, string pattern, RegexOptions options) { return Regex.Matches(input, pattern, options); } } }
