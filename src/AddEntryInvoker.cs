namespace App
{
    /// <summary>Adds a line to the folder watcher's log: the change, the item and the path it affects.</summary>
    public delegate void AddEntryInvoker(string changeType, string itemName, string affected);
}
