namespace App { internal sealed class FilterSwitch5 { internal static bool Invoke() { return ScanSettings.Show_CM_Collection_Classes; } } }
