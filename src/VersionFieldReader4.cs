using System.Diagnostics;
namespace App { internal sealed class VersionFieldReader4 { internal static string Invoke(FileVersionInfo info) { return info.ProductVersion; } } }
