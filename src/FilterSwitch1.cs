namespace App { internal sealed class FilterSwitch1 { internal static bool Invoke() { return ScanSettings.Show_WMI_CIM_Classes; } } }
