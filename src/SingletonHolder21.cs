using System.Diagnostics;
namespace App { internal sealed class SingletonHolder21 { internal static void Invoke(ProcessStartInfo startInfo, bool value) { startInfo.RedirectStandardInput = value; } } }
