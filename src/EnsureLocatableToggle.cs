using System.Management;
namespace App { internal sealed class EnsureLocatableToggle { internal static void Invoke(EnumerationOptions options, bool value) { options.EnsureLocatable = value; } } }
