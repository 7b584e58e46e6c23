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

        /// <summary>Marks the box of a search that is under way with the colour.</summary>
        public static void SetTextBoxStatus(System.Windows.Forms.TextBox box, System.Drawing.Color color)
        {
            box.BackColor = color;
        }
    }
}
