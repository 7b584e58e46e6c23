namespace App
{
    /// <summary>
    /// What a ChangeEventHandler listener receives about the changed item.
    /// </summary>
    public sealed class WatcherBinding
    {
    }
}
