using System;

namespace App
{
    /// <summary>
    /// One line that a CommandRunner's process wrote to its output or error stream.
    /// </summary>
    public sealed class LoadEventArgs : EventArgs
    {
        public LoadEventArgs(string data)
        {
            Data = data;
        }

        public string Data { get; private set; }
    }
}
