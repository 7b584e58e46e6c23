using System.Text;
namespace App { internal sealed class StringBuilderAppender2 { internal static StringBuilder Call(StringBuilder builder, string format, object value) { return builder.AppendFormat(format, value); } internal static StringBuilder Invoke(StringBuilder builder, string format, object value) { return builder.AppendFormat(format, value); } } }
