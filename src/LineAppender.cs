using System.Text;
namespace App { internal sealed class LineAppender { internal static StringBuilder Call(StringBuilder builder, string value) { return builder.AppendLine(value); } } }
