using System.Net;
namespace App { internal sealed class InstanceHolder127 { internal static IPAddress[] HostAddresses; } }
