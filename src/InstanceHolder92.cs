using System.Diagnostics;
namespace App { internal sealed class InstanceHolder92 { internal static bool Invoke(Process process) { return process.Start(); } } }
