namespace App { internal sealed class ExplorerSlot66 { internal static void Invoke(HolderEventHandler handler, object sender, ErrorEventArgs2 e) { handler(sender, e); } } }
