using System.Management;
namespace App { internal sealed class UrlEncoder { internal static void Invoke(ConnectionOptions options, string value) { options.Password = value; } } }
