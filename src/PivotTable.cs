using System.Diagnostics;
namespace App { internal sealed class PivotTable { internal static void Invoke(Process process) { process.BeginErrorReadLine(); } } }
