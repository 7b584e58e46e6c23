using System;
namespace App { internal sealed class CimTypeMapping5 { internal static RuntimeTypeHandle GetTypeHandle() { return typeof(double).TypeHandle; } } }
