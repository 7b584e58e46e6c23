namespace App { internal sealed class StaticHolder026 { internal static bool Invoke() { return ScanSettings.Show_WMI_PERF_Classes; } } }
