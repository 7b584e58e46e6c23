using System.Diagnostics;
namespace App { internal sealed class StaticHolder118 { internal static void Invoke(ProcessStartInfo startInfo, bool value) { startInfo.RedirectStandardOutput = value; } } }
