using System.IO;
namespace App { internal sealed class Holder133 { internal static bool Invoke(string path) { return File.Exists(path); } } }
