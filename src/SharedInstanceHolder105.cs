using System.Diagnostics;
namespace App { internal sealed class SharedInstanceHolder105 { internal static void Invoke(Process process, DataReceivedEventHandler handler) { process.OutputDataReceived += handler; } } }
