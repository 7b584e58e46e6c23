using System.Diagnostics;
namespace App {
    internal sealed class Holder069 {
        internal static void Invoke(ProcessStartInfo startInfo, string value) { startInfo.Arguments = value; }
        internal static void InvokeMember(ProcessStartInfo startInfo, string value) { startInfo.Arguments = value; }
    }
}
