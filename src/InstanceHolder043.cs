using System;
namespace App { internal sealed class InstanceHolder043 { internal static Type Invoke(string progId, bool throwOnError) { return Type.GetTypeFromProgID(progId, throwOnError); } } }
