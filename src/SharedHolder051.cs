using System.Diagnostics;
namespace App { internal sealed class SharedHolder051 { internal static string Invoke(FileVersionInfo info) { return info.FileDescription; } } }
