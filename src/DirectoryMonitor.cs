/*
 * Turns one FileWatcher's settings into a list of PathAvailabilityWatcher entries and relays their
 * notifications as this class's own events. The constructor rejects a null watcher and calls
 * BuildEntries, which writes a derived value back onto the watcher and then calls AddEntry nine
 * times: once with the watcher's whole notify filter and eight times with looked-up filters.
 * AddEntry builds an entry, attaches private Raise handlers to it and appends it to the shared
 * entries list, which DetachAllEntries, EnableEntries and DisableEntries walk by index. Each
 * handler wraps the sender and original arguments in ErrorEventArgs2 and raises the matching
 * public event through ExplorerSlot66, and a path availability change can tear the list down and
 * rebuild it.
 */
using System;
using System.IO;

namespace App
{
    
    /// <summary>
    /// 提供簡單檔案系統異動通知功能。
    /// </summary>
    public sealed class DirectoryMonitor : IDisposable
    {
        
        /// <summary>
        /// Guards Dispose; it is set from a looked-up value, so whether a second Dispose call is
        /// skipped depends on that value.
        /// </summary>
        private bool disposed;
        
        /// <summary>
        /// Source of every setting the entries copy; it is read again on each rebuild, so later
        /// changes to it show up after OnPathAvailabilityChanged rebuilds.
        /// </summary>
        private FileWatcher fileWatcher;
        
        /// <summary>
        /// Owned list of built entries, filled only by AddEntry through ExplorerSlot38 and walked
        /// by index by the enable, disable and detach methods.
        /// </summary>
        private EntryList entries = new EntryList();
        
        /// <summary>
        /// Each public event starts with an empty delegate, so the Raise methods have a non-null
        /// delegate to pass to ExplorerSlot66 even when nobody has subscribed.
        /// </summary>
        public event HolderEventHandler FileCreated = delegate { };
        
        public event HolderEventHandler FileChanged = delegate { };
        
        public event HolderEventHandler FileDeleted = delegate { };
        
        public event HolderEventHandler FileModified = delegate { };
        
        public event HolderEventHandler AttributesChanged = delegate { };
        
        public event HolderEventHandler SizeChanged = delegate { };
        
        public event HolderEventHandler LastWriteChanged = delegate { };
        
        public event HolderEventHandler LastAccessChanged = delegate { };
        
        public event HolderEventHandler ItemCreated = delegate { };
        
        public event HolderEventHandler ItemDeleted = delegate { };
        
        public event HolderEventHandler Renamed = delegate { };
        
        public event HolderEventHandler Error = delegate { };
        
        public event HolderEventHandler Started = delegate { };
        
        public event HolderEventHandler FilterChanged = delegate { };
        
        public DirectoryMonitor(FileWatcher fileWatcher)
        {
            // The watcher must be stored before BuildEntries runs, since BuildEntries and AddEntry
            // read all their settings from it.
            if ((fileWatcher == null))
            {
                throw new Exception(ResourceStrings.GetKey(625));
            }
            this.fileWatcher = fileWatcher;
            this.BuildEntries();
        }
        
        public void Dispose()
        {
            if ((this.disposed == false))
            {
                // Entries are detached before the flag changes and before the two static helpers
                // run.
                this.DetachAllEntries();
                this.disposed = (Constants.GetResourceId(552) != 0);
                UnwatchHelper.Call();
                ExplorerSlot117.Call();
            }
        }
        
        public void DetachAllEntries()
        {
            // Walks the list from a looked-up start index by a looked-up step while the index is
            // below the bound SelfHolder342 gives for the list; which entries are visited depends
            // on those values.
            int e = Constants.GetResourceId(556);
            while ((e < SelfHolder342.Invoke(this.entries)))
            {
                // Each visited entry, fetched by Holder029, is passed to InstanceHolder056.
                InstanceHolder056.Invoke(Holder029.Invoke(this.entries, e));
                e = (e + Constants.GetResourceId(560));
            }
            // The list itself is handed to ExplorerSlot127 only after the loop, so the loop reads
            // the list before that call.
            ExplorerSlot127.Invoke(this.entries);
        }
        
        /// <summary>
        /// True only when every bit of filter is present in the watcher's mask: with a mask of
        /// FileName|Size, Size gives true but Size|Attributes gives false; a filter of zero always
        /// gives true.
        /// </summary>
        public bool IsNotifyFilterSet(NotifyFilters filter)
        {
            return ((TimerBell.Invoke(this.fileWatcher) & filter) 
                        == filter);
        }
        
        /// <summary>
        /// Same all-bits test as IsNotifyFilterSet, applied to the watcher's change-type mask.
        /// </summary>
        public bool IsChangeTypeSet(WatcherChangeTypes changeType)
        {
            return ((ChangeTypeGetter.Invoke(this.fileWatcher) & changeType) 
                        == changeType);
        }
        
        private void BuildEntries()
        {
            // InstanceHolder46 receives the watcher and a value built by combining what AboutBox
            // reads from it with two looked-up constants; this runs before any AddEntry call,
            // including each rebuild.
            InstanceHolder46.Invoke(this.fileWatcher, BitwiseCombiner.Call((uint)Constants.GetResourceId(564), StaticHolder121.Call(AboutBox.Invoke(this.fileWatcher), (uint)Constants.GetResourceId(568))));
            // The first entry uses the watcher's whole current notify filter; whether it is built
            // as a filter entry or a change-type entry depends on the looked-up flag.
            this.AddEntry((Constants.GetResourceId(572) != 0), TimerBell.Invoke(this.fileWatcher));
            // The remaining calls pass single looked-up filters, each with its own looked-up
            // branch flag.
            this.AddEntry((Constants.GetResourceId(576) != 0), (NotifyFilters)Constants.GetResourceId(580));
            this.AddEntry((Constants.GetResourceId(584) != 0), (NotifyFilters)Constants.GetResourceId(588));
            this.AddEntry((Constants.GetResourceId(592) != 0), (NotifyFilters)Constants.GetResourceId(596));
            this.AddEntry((Constants.GetResourceId(600) != 0), (NotifyFilters)Constants.GetResourceId(604));
            this.AddEntry((Constants.GetResourceId(608) != 0), (NotifyFilters)Constants.GetResourceId(612));
            this.AddEntry((Constants.GetResourceId(616) != 0), (NotifyFilters)Constants.GetResourceId(620));
            this.AddEntry((Constants.GetResourceId(624) != 0), (NotifyFilters)Constants.GetResourceId(628));
            this.AddEntry((Constants.GetResourceId(632) != 0), (NotifyFilters)Constants.GetResourceId(636));
        }
        
        /// <summary>
        /// Builds at most one entry per call; byFilter picks between a filter-based entry and a
        /// change-type entry, and the shared tail adds error and started handlers and appends
        /// whatever e holds when it is not null.
        /// </summary>
        private void AddEntry(bool byFilter, NotifyFilters filter)
        {
            // e starts as the shared PageLoaderHolder.Loader value and keeps it whenever neither
            // branch creates a new watcher.
            PathAvailabilityWatcher e = PageLoaderHolder.Loader;
            // m scales the int value of AboutBox by a looked-up factor and is given to every entry
            // this call creates.
            int m = ((int)AboutBox.Invoke(this.fileWatcher) * Constants.GetResourceId(640));
            if (byFilter)
            {
                // The entry is only created when all bits of filter are set on the watcher, using
                // IsNotifyFilterSet's all-bits rule.
                if (this.IsNotifyFilterSet(filter))
                {
                    // The new entry copies the watcher's FilterGetter, Holder23 and Holder030
                    // values, then gets this call's filter and m.
                    e = new PathAvailabilityWatcher(FilterGetter.Invoke(this.fileWatcher));
                    SharedHolder006.Invoke(e, Holder23.Invoke(this.fileWatcher));
                    SubdirSetter.Invoke(e, Holder030.Invoke(this.fileWatcher));
                    StepIndicator.Invoke(e, filter);
                    HeaderHolder.Invoke(e, m);
                    int x = (int)filter;
                    // The filter's integer value picks the handler: at or below the threshold it
                    // is offset against a base and switched on, above it is compared with three
                    // more values in turn; a value that matches none leaves the entry without a
                    // filter handler.
                    if ((x <= Constants.GetResourceId(644)))
                    {
                        switch ((x - Constants.GetResourceId(648)))
                        {
                            case 0:
                                CreatedSubscriber.Invoke(e, new FileSystemEventHandler(this.RaiseFileModified));
                                break;
                            case 1:
                                CreatedSubscriber.Invoke(e, new FileSystemEventHandler(this.RaiseFileDeleted));
                                break;
                            case 2:
                                // Offset 2 attaches no handler, yet the entry is still appended
                                // below.
                                break;
                            case 3:
                                CreatedSubscriber.Invoke(e, new FileSystemEventHandler(this.RaiseFileCreated));
                                break;
                            default:
                                // Offsets outside 0 to 3 fall back to two exact-value checks.
                                if ((x == Constants.GetResourceId(652)))
                                {
                                    CreatedSubscriber.Invoke(e, new FileSystemEventHandler(this.RaiseLastAccessChanged));
                                }
                                else if ((x == Constants.GetResourceId(656)))
                                {
                                    CreatedSubscriber.Invoke(e, new FileSystemEventHandler(this.RaiseSizeChanged));
                                }
                                break;
                        }
                    }
                    else if ((x == Constants.GetResourceId(660)))
                    {
                        CreatedSubscriber.Invoke(e, new FileSystemEventHandler(this.RaiseAttributesChanged));
                    }
                    else if ((x == Constants.GetResourceId(664)))
                    {
                        CreatedSubscriber.Invoke(e, new FileSystemEventHandler(this.RaiseFileChanged));
                    }
                    else if ((x == Constants.GetResourceId(668)))
                    {
                        CreatedSubscriber.Invoke(e, new FileSystemEventHandler(this.RaiseLastWriteChanged));
                    }
                }
            }
            else
            {
                // A change-type entry is only created when one of three change types is set or
                // either watcher flag is true; it uses the constructor that also takes the
                // IntervalReader value.
                if ((this.IsChangeTypeSet((WatcherChangeTypes)Constants.GetResourceId(672)) 
                            || (this.IsChangeTypeSet((WatcherChangeTypes)Constants.GetResourceId(676)) 
                            || (this.IsChangeTypeSet((WatcherChangeTypes)Constants.GetResourceId(680)) 
                            || (InstanceHolder68.Invoke(this.fileWatcher) 
                            || HasDisposeFlag.Invoke(this.fileWatcher))))))
                {
                    e = new PathAvailabilityWatcher(FilterGetter.Invoke(this.fileWatcher), IntervalReader.Invoke(this.fileWatcher));
                    SharedHolder006.Invoke(e, Holder23.Invoke(this.fileWatcher));
                    SubdirSetter.Invoke(e, Holder030.Invoke(this.fileWatcher));
                    HeaderHolder.Invoke(e, m);
                }
                // These subscriptions act on e whether or not it was created above; created and
                // deleted notifications share RaiseItemCreatedOrDeleted, which tells them apart by
                // change type.
                if (this.IsChangeTypeSet((WatcherChangeTypes)Constants.GetResourceId(684)))
                {
                    ChangedSubscriber.Invoke(e, new FileSystemEventHandler(this.RaiseItemCreatedOrDeleted));
                }
                if (this.IsChangeTypeSet((WatcherChangeTypes)Constants.GetResourceId(688)))
                {
                    DeletedSubscriber.Invoke(e, new FileSystemEventHandler(this.RaiseItemCreatedOrDeleted));
                }
                if (this.IsChangeTypeSet((WatcherChangeTypes)Constants.GetResourceId(692)))
                {
                    Holder84.Invoke(e, new RenamedEventHandler(this.RaiseRenamed));
                }
                // The availability callback is only attached when an entry exists and the
                // watcher's interval exceeds a looked-up threshold.
                if (((e != null) && (IntervalReader.Invoke(this.fileWatcher) > Constants.GetResourceId(696))))
                {
                    e.PathAvailabilityChanged += new ValueChangedHandler(this.OnPathAvailabilityChanged);
                }
            }
            // Both branches end here, so error and started handlers follow the same watcher flags
            // for either kind of entry.
            if ((e != null))
            {
                if (InstanceHolder68.Invoke(this.fileWatcher))
                {
                    ShapeHolder.Invoke(e, new ErrorEventHandler(this.RaiseError));
                }
                if (HasDisposeFlag.Invoke(this.fileWatcher))
                {
                    DisposedSubscriber.Invoke(e, new EventHandler(this.RaiseStarted));
                }
                // Only entries that reach this line are appended; the rest are never seen by the
                // walking methods.
                ExplorerSlot38.Invoke(this.entries, e);
            }
        }
        
        /// <summary>
        /// The entry fetched here is started on its own, and the loop then sets the enabled flag on
        /// the entries from the loop's start index onward.
        /// </summary>
        public void EnableEntries()
        {
            Holder029.Invoke(this.entries, Constants.GetResourceId(700)).Start();
            int e = Constants.GetResourceId(704);
            while ((e < SelfHolder342.Invoke(this.entries)))
            {
                // Whether the loop enables or disables entries depends on whether the looked-up
                // value is nonzero.
                EnableSetter.Invoke(Holder029.Invoke(this.entries, e), (Constants.GetResourceId(708) != 0));
                e = (e + Constants.GetResourceId(712));
            }
        }
        
        public void DisableEntries()
        {
            // Like EnableEntries, this fetches one entry by a looked-up index and calls Start on
            // it before the loop.
            Holder029.Invoke(this.entries, Constants.GetResourceId(716)).Start();
            int e = Constants.GetResourceId(720);
            while ((e < SelfHolder342.Invoke(this.entries)))
            {
                // The loop sets the enabled flag from its own looked-up value, so the effect rests
                // on that value rather than on the method name.
                EnableSetter.Invoke(Holder029.Invoke(this.entries, e), (Constants.GetResourceId(724) != 0));
                e = (e + Constants.GetResourceId(728));
            }
        }
        
        /// <summary>
        /// Each file handler raises its public event with this object as sender, wrapping the cast
        /// sender, the original args, a looked-up OptionSet and a looked-up NotifyFilters in
        /// ErrorEventArgs2.
        /// </summary>
        private void RaiseFileCreated(object sender, FileSystemEventArgs args)
        {
            ExplorerSlot66.Invoke(this.FileCreated, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(732), (NotifyFilters)Constants.GetResourceId(736)));
        }
        
        private void RaiseFileChanged(object sender, FileSystemEventArgs args)
        {
            ExplorerSlot66.Invoke(this.FileChanged, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(740), (NotifyFilters)Constants.GetResourceId(744)));
        }
        
        private void RaiseFileDeleted(object sender, FileSystemEventArgs args)
        {
            ExplorerSlot66.Invoke(this.FileDeleted, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(748), (NotifyFilters)Constants.GetResourceId(752)));
        }
        
        private void RaiseFileModified(object sender, FileSystemEventArgs args)
        {
            ExplorerSlot66.Invoke(this.FileModified, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(756), (NotifyFilters)Constants.GetResourceId(760)));
        }
        
        private void RaiseAttributesChanged(object sender, FileSystemEventArgs args)
        {
            ExplorerSlot66.Invoke(this.AttributesChanged, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(764), (NotifyFilters)Constants.GetResourceId(768)));
        }
        
        private void RaiseSizeChanged(object sender, FileSystemEventArgs args)
        {
            ExplorerSlot66.Invoke(this.SizeChanged, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(772), (NotifyFilters)Constants.GetResourceId(776)));
        }
        
        private void RaiseLastWriteChanged(object sender, FileSystemEventArgs args)
        {
            ExplorerSlot66.Invoke(this.LastWriteChanged, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(780), (NotifyFilters)Constants.GetResourceId(784)));
        }
        
        private void RaiseLastAccessChanged(object sender, FileSystemEventArgs args)
        {
            ExplorerSlot66.Invoke(this.LastAccessChanged, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(788), (NotifyFilters)Constants.GetResourceId(792)));
        }
        
        /// <summary>
        /// Started, Error and Renamed use the shorter ErrorEventArgs2 constructor with no
        /// NotifyFilters value.
        /// </summary>
        private void RaiseStarted(object sender, EventArgs args)
        {
            ExplorerSlot66.Invoke(this.Started, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(796)));
        }
        
        private void RaiseError(object sender, ErrorEventArgs args)
        {
            ExplorerSlot66.Invoke(this.Error, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(800)));
        }
        
        private void RaiseRenamed(object sender, RenamedEventArgs args)
        {
            ExplorerSlot66.Invoke(this.Renamed, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(804)));
        }
        
        private void RaiseItemCreatedOrDeleted(object sender, FileSystemEventArgs args)
        {
            // The change type is offset against a looked-up base: offset 0 raises ItemCreated,
            // offset 1 raises ItemDeleted, and any other offset raises nothing.
            WatcherChangeTypes e = ChangeTypeReader.Invoke(args);
            switch (((int)e - Constants.GetResourceId(808)))
            {
                case 0:
                    ExplorerSlot66.Invoke(this.ItemCreated, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(812)));
                    break;
                case 1:
                    ExplorerSlot66.Invoke(this.ItemDeleted, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(816)));
                    break;
            }
        }
        
        private void OnPathAvailabilityChanged(object sender, PathAvailabilityEventArgs args)
        {
            // FilterChanged is raised for every availability change, before any rebuild.
            ExplorerSlot66.Invoke(this.FilterChanged, this, new ErrorEventArgs2(SenderCast.Cast(sender), (object)args, (OptionSet)Constants.GetResourceId(820)));
            // Only when BridgeDock reports true is the list rebuilt; detaching first passes the
            // old entries to InstanceHolder056 and ExplorerSlot127 before BuildEntries writes the
            // watcher value again and appends new entries.
            if (BridgeDock.Invoke(args))
            {
                this.DetachAllEntries();
                this.BuildEntries();
            }
        }
    }
}
