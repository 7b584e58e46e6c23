namespace App { internal sealed class InstanceHolder068 { internal static string Call(string format, object arg) { return string.Format(format, arg); } } }
