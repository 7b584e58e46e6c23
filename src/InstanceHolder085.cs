using System.Diagnostics;
namespace App { internal sealed class InstanceHolder085 { internal static void Invoke(Process process) { process.Close(); } } }
