namespace App { internal sealed class ComponentHolder027 { internal static string Invoke() { return string.Empty; } } }
