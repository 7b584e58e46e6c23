namespace App
{
    /// <summary>
    /// Reader for the program's hidden texts. The table behind the keys is not part of these
    /// sources, so each key reads as its own marker text.
    /// </summary>
    internal static class ResourceStrings
    {
        internal static string GetKey(int key)
        {
            return "#" + key;
        }
    }
}
