using System.Diagnostics;
namespace App { internal sealed class InstanceHolder49 { internal static void Invoke(ProcessStartInfo startInfo) { Process.Start(startInfo); } } }
