using System.IO;
namespace App { internal sealed class BuilderLathe { internal static void Invoke(StreamWriter writer, string value) { writer.WriteLine(value); } } }
