using System.Net.NetworkInformation;
namespace App { internal sealed class ReadyCheck { internal static bool Call() { return NetworkInterface.GetIsNetworkAvailable(); } } }
