using System.Collections.Generic;
using System.IO;

namespace App
{
    /// <summary>
    /// The watchers that a FileWatchRelay has created and keeps.
    /// </summary>
    public sealed class WatcherList : List<FileSystemWatcher>
    {
    }
}
