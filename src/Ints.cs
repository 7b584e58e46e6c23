namespace App
{
    /// <summary>
    /// Second reader for hidden numbers; it forwards to <see cref="Constants"/>.
    /// </summary>
    internal static class Ints
    {
        internal static int Get(int key) { return Constants.GetResourceId(key); }
        internal static int Value(int key) { return Constants.GetResourceId(key); }
        internal static int GetResourceId(int key) { return Constants.GetResourceId(key); }
        internal static double GetDouble(int key) { return Constants.GetDouble(key); }
    }
}
