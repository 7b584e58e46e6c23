using System;
namespace App { internal sealed class NewLineProvider { internal static string Call() { return Environment.NewLine; } internal static string Invoke() { return Environment.NewLine; } internal static string Get() { return Environment.NewLine; } internal static string InvokeStatic() { return Environment.NewLine; } } }
