using System;
namespace App { internal sealed class ExceptionMessageReader { internal static string Invoke(Exception exception) { return exception.Message; } internal static string InvokeOn(Exception exception) { return exception.Message; } internal static string Call(Exception exception) { return exception.Message; } } }
