using System;
namespace App { internal sealed class ContextTypeProvider { internal static RuntimeTypeHandle Get() { return typeof(MainForm).TypeHandle; } } }
