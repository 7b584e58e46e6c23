namespace App
{
    /// <summary>
    /// One item of a ResourcePair; IsSet tells whether it holds a value.
    /// </summary>
    internal struct Resource
    {
        internal bool IsSet;
    }
}
