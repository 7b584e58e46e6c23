using System.Collections.Specialized;
namespace App { internal sealed class InstanceHolder34 { internal static StringCollection Invoke(Properties.Settings settings) { return settings.Servers; } } }
