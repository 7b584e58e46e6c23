using System.IO;
namespace App { internal sealed class InstanceHolder062 { internal static string Invoke(FileInfo file) { return file.FullName; } } }
