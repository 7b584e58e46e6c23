using System.Diagnostics;
namespace App { internal sealed class InstanceHolder45 { internal static void Invoke(Process process) { process.Kill(); } } }
