using System;
namespace App { internal sealed class StringHandleGetter { internal static RuntimeTypeHandle GetStringTypeHandle() { return typeof(string).TypeHandle; } } }
