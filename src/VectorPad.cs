using System.Diagnostics;
namespace App { internal sealed class VectorPad { internal static void Invoke(ProcessStartInfo startInfo, bool value) { startInfo.UseShellExecute = value; } } }
