namespace App
{
    /// <summary>An entry of the page search's name list: the name, whether it is chosen, and its count.</summary>
    public class CacheItem2
    {
        public string Name;
        public bool IsChecked;
        public int Count;
    }

    /// <summary>A CacheItem2 made from a found name (MainForm.LoadContext9.PageSearchQuery).</summary>
    public sealed class ItemEntry : CacheItem2
    {
        public ItemEntry(string name, bool isChecked)
        {
            Name = name;
            IsChecked = isChecked;
        }
    }
}
