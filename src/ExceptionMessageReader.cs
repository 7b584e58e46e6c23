using System;
namespace App { internal sealed class ExceptionMessageReader { internal static string Invoke(Exception exception) { return exception.Message; } } }
