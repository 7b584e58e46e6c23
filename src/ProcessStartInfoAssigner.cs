using System.Diagnostics;
namespace App { internal sealed class ProcessStartInfoAssigner { internal static void Invoke(Process process, ProcessStartInfo startInfo) { process.StartInfo = startInfo; } } }
