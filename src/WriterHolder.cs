using System;
namespace App { internal sealed class WriterHolder { internal static int Call(ref DateTime value) { return value.Day; } } }
