namespace App
{
    /// <summary>
    /// Signature of the events a DirectoryMonitor raises for its watchers.
    /// </summary>
    public delegate void HolderEventHandler(object sender, ErrorEventArgs2 e);
}
