namespace App { internal sealed class ExplorerSlot02 { internal static bool Invoke() { return ScanSettings.Show_WMI_MSFT_Classes; } } }
