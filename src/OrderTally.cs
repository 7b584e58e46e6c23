using System.Diagnostics;
namespace App { internal sealed class OrderTally { internal static bool Invoke(Process process, int timeout) { return process.WaitForExit(timeout); } } }
