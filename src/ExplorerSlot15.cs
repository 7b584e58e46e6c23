namespace App { internal sealed class ExplorerSlot15 { internal static string Call(string format, string first, string second) { return string.Format(format, first, second); } } }
