using System.Text;
namespace App { internal sealed class BuilderClearer { internal static void Invoke(StringBuilder builder) { builder.Clear(); } } }
