using System.Diagnostics;
namespace App { internal sealed class SharedHolder062 { internal static void Invoke(ProcessStartInfo startInfo, ProcessWindowStyle style) { startInfo.WindowStyle = style; } } }
