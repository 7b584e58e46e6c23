using System;
using System.IO;

namespace App
{
    /// <summary>
    /// What a ChangeEventHandler listener receives about the changed item: the watcher that saw
    /// it, the watcher's own event arguments, the kind of event and the change filter.
    /// </summary>
    public sealed class WatcherBinding : EventArgs
    {
        public WatcherBinding(FileSystemWatcher watcher, object arguments, OptionSet argType, NotifyFilters filter)
            : this(watcher, arguments, argType)
        {
            Filter = filter;
        }

        public WatcherBinding(FileSystemWatcher watcher, object arguments, OptionSet argType)
        {
            Watcher = watcher;
            Arguments = arguments;
            ArgType = argType;
        }

        public FileSystemWatcher Watcher { get; set; }

        public object Arguments { get; set; }

        public OptionSet ArgType { get; set; }

        public NotifyFilters Filter { get; set; }
    }
}
