using System.Threading;
namespace App { internal sealed class SelfHolder62 { internal static void Invoke(int milliseconds) { Thread.Sleep(milliseconds); } } }
