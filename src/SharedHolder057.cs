using System;
namespace App { internal sealed class SharedHolder057 { internal static string[] Invoke() { return Environment.GetCommandLineArgs(); } } }
