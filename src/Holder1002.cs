using System.Net;
namespace App { internal sealed class Holder1002 { internal static IPHostEntry Get(string address) { return Dns.GetHostEntry(address); } } }
