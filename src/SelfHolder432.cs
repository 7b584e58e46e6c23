using System.Management;
namespace App { internal sealed class SelfHolder432 { internal static void Invoke(ConnectionOptions options, AuthenticationLevel level) { options.Authentication = level; } } }
