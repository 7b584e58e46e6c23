using System;
namespace App { internal sealed class NumberTypeInfo { internal static RuntimeTypeHandle Get() { return typeof(long).TypeHandle; } internal static RuntimeTypeHandle GetTypeHandle() { return typeof(long).TypeHandle; } } }
