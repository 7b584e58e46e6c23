using System.Diagnostics;
namespace App { internal sealed class Holder1232 { internal static void InvokeMember(ProcessStartInfo startInfo, string value) { startInfo.Verb = value; } } }
