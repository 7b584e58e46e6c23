using System;
namespace App { internal sealed class Holder109 { internal static Exception Invoke(string message) { return new Exception(message); } } }
