namespace App
{
    /// <summary>
    /// Says which kind of watcher notification an ErrorEventArgs2 carries; the values come from
    /// the hidden number table.
    /// </summary>
    public enum OptionSet
    {
    }
}
