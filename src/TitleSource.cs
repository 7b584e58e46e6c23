using System;
namespace App { internal sealed class TitleSource { internal static string Call() { return Environment.MachineName; } } }
