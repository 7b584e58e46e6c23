using System.Diagnostics;
namespace App { internal sealed class InstanceHolder57 { internal static void Invoke(ProcessStartInfo startInfo, string value) { startInfo.WorkingDirectory = value; } } }
