namespace App { internal sealed class SharedInstanceHolder011 { internal static bool Invoke() { return ScanSettings.Show_CM_Inventory_Classes; } } }
