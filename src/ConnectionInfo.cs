namespace App
{
    /// <summary>
    /// The connection that a WMI tree's root manager holds.
    /// </summary>
    public sealed class ConnectionInfo
    {
    }
}
