using System.Management;
namespace App { internal sealed class PrivilegeSetter { internal static void Invoke(ConnectionOptions options, string userName) { options.Username = userName; } } }
