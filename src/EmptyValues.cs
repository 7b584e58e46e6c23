namespace App { internal sealed class EmptyValues { internal static string Get() { return string.Empty; } } }
