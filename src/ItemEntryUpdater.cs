namespace App { internal sealed class ItemEntryUpdater { internal static void Invoke(ItemEntry entry, int count) { entry.Count = count; } } }
