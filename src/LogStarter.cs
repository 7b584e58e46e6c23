using System.Diagnostics;
namespace App { internal sealed class LogStarter { internal static void Invoke() { Trace.Listeners.Add(new ConsoleTraceListener()); } } }
