using System.Text;
namespace App { internal sealed class BlockPool { internal static string Invoke(StringBuilder builder) { return builder.ToString(); } internal static string CallOn(object value) { return value.ToString(); } internal static string Invoke(object value) { return value.ToString(); } internal static string Apply(object value) { return value.ToString(); } } }
