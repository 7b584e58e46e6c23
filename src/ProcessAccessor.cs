using System.Diagnostics;
namespace App { internal sealed class ProcessAccessor { internal static ProcessStartInfo Invoke(Process process) { return process.StartInfo; } } }
