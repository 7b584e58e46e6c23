using System.Text;
namespace App { internal sealed class StringBuilderAppender { internal static StringBuilder Invoke(StringBuilder builder, string value) { return builder.Append(value); } internal static StringBuilder Call(StringBuilder builder, string value) { return builder.Append(value); } } }
