using System.Text;
namespace App { internal sealed class SelfHolder31 { internal static StringBuilder Invoke(StringBuilder builder, string value) { return builder.AppendLine(value); } internal static StringBuilder Call(StringBuilder builder, string value) { return builder.AppendLine(value); } } }
