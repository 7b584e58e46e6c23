using System.Text.RegularExpressions;
namespace App { internal sealed class MatchCast { internal static Match CastToMatch(object value) { return (Match)value; } } }
