using System.Management;
namespace App { internal sealed class Holder81 { internal static void Invoke(ObjectGetOptions options, bool value) { options.UseAmendedQualifiers = value; } } }
