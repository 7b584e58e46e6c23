using System.Diagnostics;
namespace App { internal sealed class Holder058 { internal static void Invoke(Process process) { process.WaitForExit(); } } }
