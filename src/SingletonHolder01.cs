using System.Management;
namespace App { internal sealed class SingletonHolder01 { internal static ConnectionOptions Run() { return new ConnectionOptions(); } } }
