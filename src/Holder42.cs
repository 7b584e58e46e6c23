using System.Diagnostics;
namespace App { internal sealed class Holder42 { internal static ProcessStartInfo Invoke() { return new ProcessStartInfo(); } } }
