using System.Diagnostics;
namespace App { internal sealed class NavigationBar { internal static Process Invoke(string fileName) { return Process.Start(fileName); } } }
