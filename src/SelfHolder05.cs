using System.Diagnostics;
namespace App { internal sealed class SelfHolder05 { internal static Process Call(int processId) { return Process.GetProcessById(processId); } } }
