using System.Diagnostics;
namespace App { internal sealed class Holder15 { internal static string Invoke(FileVersionInfo info) { return info.CompanyName; } } }
