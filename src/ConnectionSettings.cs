namespace App
{
    /// <summary>
    /// What a connectable node of the WMI tree holds in its Tag.
    /// </summary>
    public sealed class ConnectionSettings
    {
        public bool IsEnabled;
        public bool IsConnected;
    }
}
