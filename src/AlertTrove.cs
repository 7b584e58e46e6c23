using System;
namespace App { internal sealed class AlertTrove { internal static Type Invoke(string progId) { return Type.GetTypeFromProgID(progId); } internal static Type Apply(string progId) { return Type.GetTypeFromProgID(progId); } internal static Type Call(string progId) { return Type.GetTypeFromProgID(progId); } } }
