namespace App { internal sealed class ExplorerSlot41 { internal static Properties.Settings Call() { return Properties.Settings.Default; } } }
