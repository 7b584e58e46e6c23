using System;
using System.IO;
namespace App { internal sealed class StreamHandleGetter { internal static RuntimeTypeHandle GetStreamTypeHandle() { return typeof(Stream).TypeHandle; } } }
