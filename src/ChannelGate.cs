using System.Diagnostics;
namespace App { internal sealed class ChannelGate { internal static void InvokeMember(ProcessStartInfo startInfo, bool value) { startInfo.UseShellExecute = value; } } }
