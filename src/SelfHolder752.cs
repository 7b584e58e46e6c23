using System.Diagnostics;
namespace App { internal sealed class SelfHolder752 { internal static Process Invoke(string fileName, string arguments) { return Process.Start(fileName, arguments); } } }
