using System;
namespace App { internal sealed class WriterHolder { internal static int Invoke(ref DateTime value) { return value.Year; } internal static int Call(ref DateTime value) { return value.Year; } } }
