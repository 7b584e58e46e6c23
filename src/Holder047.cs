using System.Diagnostics;
namespace App { internal sealed class Holder047 { internal static int Invoke(Process process) { return process.ExitCode; } } }
