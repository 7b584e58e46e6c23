using System;
namespace App { internal sealed class CimTypeMapping4 { internal static RuntimeTypeHandle GetTypeHandle() { return typeof(ulong).TypeHandle; } } }
