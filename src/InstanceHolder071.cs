using System.Diagnostics;
namespace App { internal sealed class InstanceHolder071 { internal static string Invoke(DataReceivedEventArgs e) { return e.Data; } } }
