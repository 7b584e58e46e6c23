using System.Diagnostics;
namespace App { internal sealed class OutputReader { internal static void Invoke(Process process) { process.BeginOutputReadLine(); } } }
