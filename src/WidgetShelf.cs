using System.Diagnostics;
namespace App { internal sealed class WidgetShelf { internal static void Invoke(Process process, DataReceivedEventHandler handler) { process.ErrorDataReceived += handler; } } }
