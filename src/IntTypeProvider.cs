using System;
namespace App { internal sealed class IntTypeProvider { internal static RuntimeTypeHandle GetIntTypeHandle() { return typeof(int).TypeHandle; } } }
