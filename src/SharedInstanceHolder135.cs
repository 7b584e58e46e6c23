using System.Management;
namespace App { internal sealed class SharedInstanceHolder135 { internal static void Invoke(ConnectionOptions options, ImpersonationLevel value) { options.Impersonation = value; } } }
