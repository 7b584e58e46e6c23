using System.Diagnostics;
namespace App { internal sealed class ProcessNameGetter { internal static string Invoke(Process process) { return process.ProcessName; } } }
