namespace App { internal sealed class FilterSwitch4 { internal static bool Invoke() { return ScanSettings.Show_WMI_SYS_Classes; } } }
