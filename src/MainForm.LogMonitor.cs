namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// Follows a log file and writes each new line into an output box.
        /// </summary>
        private sealed partial class LogMonitor
        {
        }
    }
}
