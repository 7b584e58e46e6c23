using System.Diagnostics;
namespace App { internal sealed class SharedInstanceHolder089 { internal static void Invoke(ProcessStartInfo startInfo, bool value) { startInfo.RedirectStandardError = value; } } }
