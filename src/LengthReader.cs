using System.Text;
namespace App { internal sealed class LengthReader { internal static int Invoke(StringBuilder builder) { return builder.Length; } } }
