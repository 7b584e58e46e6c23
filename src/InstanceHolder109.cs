using System.Diagnostics;
namespace App { internal sealed class InstanceHolder109 { internal static void Invoke(Process process, bool value) { process.EnableRaisingEvents = value; } } }
