namespace App { internal sealed class ExplorerSlot15 { internal static string Call(string format, object first, object second) { return string.Format(format, first, second); } } }
