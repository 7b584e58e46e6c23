using System;
namespace App { internal sealed class SharedHolder145 { internal static string Create() { return Environment.MachineName; } } }
