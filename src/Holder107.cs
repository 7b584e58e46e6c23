using System.Diagnostics;
namespace App { internal sealed class Holder107 { internal static void Invoke(ProcessStartInfo startInfo, bool value) { startInfo.CreateNoWindow = value; } } }
