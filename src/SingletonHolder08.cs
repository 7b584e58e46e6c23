using System.Diagnostics;
namespace App { internal sealed class SingletonHolder08 { internal static System.IO.StreamWriter Invoke(Process process) { return process.StandardInput; } } }
