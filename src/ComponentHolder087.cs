using System.Diagnostics;
namespace App { internal sealed class ComponentHolder087 { internal static int Invoke(Process process) { return process.Id; } } }
