using System;
namespace App { internal sealed class Int32HandleGetter { internal static RuntimeTypeHandle GetInt32Handle() { return typeof(int).TypeHandle; } } }
