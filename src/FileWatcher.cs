using System.IO;

namespace App
{
    /// <summary>
    /// The settings from which a DirectoryMonitor builds its file system watchers.
    /// </summary>
    public sealed class FileWatcher
    {
        public NotifyFilters NotifyFilter { get; set; }
        public bool IncludeSubdirectories { get; set; }
        public WatcherChangeTypes ChangeTypes { get; set; }
        public bool WatchForErrors { get; set; }
        public bool WatchForDisposed { get; set; }
        public string Path { get; set; }
        public string Filter { get; set; }
        public uint BufferKilobytes { get; set; }
        public int CheckInterval { get; set; }
    }
}
