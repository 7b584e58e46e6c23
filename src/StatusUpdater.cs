namespace App
{
    /// <summary>
    /// The status updates that run while a search or a connection is under way. Nothing in this
    /// program starts one, so stopping them has nothing to stop.
    /// </summary>
    internal static class StatusUpdater
    {
        public static void StopUpdates()
        {
        }
    }
}
