namespace App { internal sealed class ExplorerSlot110 { internal static bool Invoke(string value, string other) { return value == other; } } }
