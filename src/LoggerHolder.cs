using System;
namespace App { internal sealed class LoggerHolder { internal static Type Invoke(string progId, bool throwOnError) { return Type.GetTypeFromProgID(progId, throwOnError); } } }
