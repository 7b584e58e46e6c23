using System.Text;
namespace App { internal sealed class StringBuilderAppender { internal static void Invoke(StringBuilder builder, string value) { builder.Append(value); } } }
