using System;
namespace App { internal sealed class QueueHolder { internal static Type Create(RuntimeTypeHandle handle) { return Type.GetTypeFromHandle(handle); } internal static Type Call(RuntimeTypeHandle handle) { return Type.GetTypeFromHandle(handle); } internal static Type Invoke(RuntimeTypeHandle handle) { return Type.GetTypeFromHandle(handle); } } }
