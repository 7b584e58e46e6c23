using System.Diagnostics;
namespace App { internal sealed class SelfHolder05 { internal static Process Call(int processId) { return Process.GetProcessById(processId); } internal static Process Get(int processId) { return Process.GetProcessById(processId); } } }
