using System.Net;
namespace App { internal sealed class SharedHolder139 { internal static string Invoke(IPHostEntry entry) { return entry.HostName; } } }
