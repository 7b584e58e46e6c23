using System.Diagnostics;
namespace App { internal sealed class InstanceHolder1112 { internal static Process Get() { return new Process(); } } }
