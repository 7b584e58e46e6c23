using System.Management;
namespace App { internal sealed class ForwardOnlyOption { internal static void Invoke(EnumerationOptions options, bool value) { options.Rewindable = value; } internal static void InvokeOn(EnumerationOptions options, bool value) { options.Rewindable = value; } } }
