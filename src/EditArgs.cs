using System;

namespace App
{
    /// <summary>A new line of the log that LogMonitor follows.</summary>
    public sealed class EditArgs : EventArgs
    {
        public EditArgs(string line)
        {
            Line = line;
        }

        public string Line { get; }
    }
}
