using System;
namespace App { internal sealed class ArgumentBuffer { internal static int Call(ref TimeSpan value) { return value.Milliseconds; } internal static int Invoke(ref TimeSpan value) { return value.Milliseconds; } } }
