using System.Diagnostics;
namespace App { internal sealed class VersionFieldReader2 { internal static string Invoke(FileVersionInfo info) { return info.FileVersion; } } }
