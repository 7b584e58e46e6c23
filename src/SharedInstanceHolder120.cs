using System.Diagnostics;
namespace App { internal sealed class SharedInstanceHolder120 { internal static void Invoke(ProcessStartInfo startInfo, string value) { startInfo.FileName = value; } internal static void InvokeMember(ProcessStartInfo startInfo, string value) { startInfo.FileName = value; } } }
