using Microsoft.VisualBasic.CompilerServices;
namespace App { internal sealed class StringCast { internal static string CastToString(object value) { return Conversions.ToString(value); } } }
