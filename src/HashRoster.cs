using System.Management;
namespace App { internal sealed class HashRoster { internal static void Invoke(ConnectionOptions options, bool value) { options.EnablePrivileges = value; } } }
