/*
 * Relays file-system notifications from several FileSystemWatcher instances, all configured from
 * one FileWatcher, to thirteen public events. The constructor stores the FileWatcher and calls
 * Initialize, which writes one FileWatcher setting and then calls AddWatcher nine times. Each
 * AddWatcher call may build a watcher from the FileWatcher's values, subscribe one or more private
 * Handle methods to it, and append it to the shared watchers list. Each Handle method wraps the
 * sender and event data in a WatcherBinding and raises the matching handler field. EnableItems,
 * DisableItems and ReleaseItems walk that same list, and Dispose calls ReleaseItems once.
 */
using System;
using System.IO;
using System.Threading;

namespace App
{
	/// <summary>
	/// Callers should Dispose the relay so that ReleaseItems runs over every watcher it built.
	/// </summary>
	public sealed class FileWatchRelay : IDisposable
	{
		public FileWatchRelay(FileWatcher fileWatcher)
		{
			// Every field is assigned before the null check, even on the path that throws. Each
			// handler starts as a no-op delegate rather than null.
			this.watchers = new WatcherList();
			this.changedHandler = delegate { };
			this.createdHandler = delegate { };
			this.deletedHandler = delegate { };
			this.modifiedHandler = delegate { };
			this.attributesHandler = delegate { };
			this.sizeHandler = delegate { };
			this.lastWriteHandler = delegate { };
			this.securityHandler = delegate { };
			this.creationHandler = delegate { };
			this.removalHandler = delegate { };
			this.renamedHandler = delegate { };
			this.errorHandler = delegate { };
			this.disposedHandler = delegate { };
			// A null FileWatcher is rejected with a plain Exception whose message comes from
			// ResourceStrings.GetKey(625).
			if (fileWatcher == null)
			{
				throw new Exception(ResourceStrings.GetKey(625));
			}
			// Initialize reads from the FileWatcher straight away, so the field must be set before
			// the call.
			this.fileWatcher = fileWatcher;
			this.Initialize();
		}

		/// <summary>
		/// Raised by HandleChanged, which AddWatcher attaches for switch offset 3 in filter mode.
		/// </summary>
		public event ChangeEventHandler Changed
		{
			add
			{
				// This is a lock-free update. It takes a snapshot of the field, builds a
				// replacement, and stores it only if the field still holds that snapshot, retrying
				// otherwise. Concurrent subscribers cannot overwrite each other's additions.
				ChangeEventHandler expected;
				ChangeEventHandler current = this.changedHandler;
				for (;;)
				{
					expected = current;
					// FormReader.Invoke builds the new handler from the snapshot and the added
					// value. The field itself is written only by the exchange below, so a failed
					// attempt leaves nothing to undo.
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)FormReader.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.changedHandler, updated, expected);
					// The comparison is by reference, not delegate equality: the exchange
					// succeeded only if the field still held this exact snapshot. Otherwise
					// current now holds the value another thread wrote, and the loop rebuilds from
					// it.
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
			remove
			{
				// Same retry loop as add, except that the replacement comes from
				// InstanceHolder011.Invoke on the snapshot and the value being removed.
				ChangeEventHandler expected;
				ChangeEventHandler current = this.changedHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)InstanceHolder011.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.changedHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Raised by HandleCreated, which filter mode attaches for one of the larger filter values.
		/// It is separate from Creation, which comes from the change-type path.
		/// </summary>
		public event ChangeEventHandler Created
		{
			add
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.createdHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)FormReader.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.createdHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
			remove
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.createdHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)InstanceHolder011.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.createdHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Raised by HandleDeleted, attached for switch offset 1 in filter mode.
		/// </summary>
		public event ChangeEventHandler Deleted
		{
			add
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.deletedHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)FormReader.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.deletedHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
			remove
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.deletedHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)InstanceHolder011.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.deletedHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Raised by HandleModified, attached for switch offset 0 in filter mode.
		/// </summary>
		public event ChangeEventHandler Modified
		{
			add
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.modifiedHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)FormReader.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.modifiedHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
			remove
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.modifiedHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)InstanceHolder011.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.modifiedHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Raised by HandleAttributes, attached when the filter equals the constant from id 372.
		/// </summary>
		public event ChangeEventHandler Attributes
		{
			add
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.attributesHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)FormReader.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.attributesHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
			remove
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.attributesHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)InstanceHolder011.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.attributesHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Raised by HandleSize, reached through the switch's default branch.
		/// </summary>
		public event ChangeEventHandler Size
		{
			add
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.sizeHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)FormReader.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.sizeHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
			remove
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.sizeHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)InstanceHolder011.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.sizeHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Raised by HandleLastWrite, attached when the filter equals the constant from id 380.
		/// </summary>
		public event ChangeEventHandler LastWrite
		{
			add
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.lastWriteHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)FormReader.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.lastWriteHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
			remove
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.lastWriteHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)InstanceHolder011.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.lastWriteHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Raised by HandleSecurity, reached through the switch's default branch.
		/// </summary>
		public event ChangeEventHandler Security
		{
			add
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.securityHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)FormReader.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.securityHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
			remove
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.securityHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)InstanceHolder011.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.securityHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Raised by HandleCreationOrRemoval when the event's change type lands on offset 0.
		/// </summary>
		public event ChangeEventHandler Creation
		{
			add
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.creationHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)FormReader.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.creationHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
			remove
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.creationHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)InstanceHolder011.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.creationHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Raised by HandleCreationOrRemoval when the event's change type lands on offset 1.
		/// </summary>
		public event ChangeEventHandler Removal
		{
			add
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.removalHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)FormReader.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.removalHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
			remove
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.removalHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)InstanceHolder011.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.removalHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Raised by HandleRenamed, which only the change-type path attaches, through Holder84.
		/// </summary>
		public event ChangeEventHandler Renamed
		{
			add
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.renamedHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)FormReader.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.renamedHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
			remove
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.renamedHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)InstanceHolder011.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.renamedHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Raised by HandleError, attached to every stored watcher when InstanceHolder68.Call is
		/// true for the FileWatcher.
		/// </summary>
		public event ChangeEventHandler Error
		{
			add
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.errorHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)FormReader.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.errorHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
			remove
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.errorHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)InstanceHolder011.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.errorHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Raised by HandleDisposed, attached to every stored watcher when HasDisposeFlag.Call is
		/// true for the FileWatcher.
		/// </summary>
		public event ChangeEventHandler Disposed
		{
			add
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.disposedHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)FormReader.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.disposedHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
			remove
			{
				ChangeEventHandler expected;
				ChangeEventHandler current = this.disposedHandler;
				for (;;)
				{
					expected = current;
					ChangeEventHandler updated = ThirdReferencedTypeCast.CastToThirdReferencedType((ChangeEventHandler)InstanceHolder011.Invoke(expected, value));
					current = Interlocked.CompareExchange<ChangeEventHandler>(ref this.disposedHandler, updated, expected);
					if ((object)current == (object)expected)
					{
						break;
					}
				}
			}
		}

		public void Dispose()
		{
			// Work happens only while isDisposed is false, so a repeat call after a successful one
			// does nothing.
			if (!this.isDisposed)
			{
				// ReleaseItems runs before the flag is updated. If it throws, isDisposed stays
				// unchanged and a later Dispose call tries again.
				this.ReleaseItems();
				this.isDisposed = (Constants.GetResourceId(264) != 0);
				// These two argument-free calls run only after the watchers list has been cleared.
				UnwatchHelper.Invoke();
				ExplorerSlot117.Invoke();
			}
		}

		public void ReleaseItems()
		{
			// The start index and step both come from Constants.GetResourceId. The count is
			// re-read through SharedHolder101 on every pass, so the bound follows the list as it
			// currently stands.
			int index = Constants.GetResourceId(268);
			while (index < SharedHolder101.Call(this.watchers))
			{
				// Each element fetched by index is handed to InstanceHolder056.Call.
				InstanceHolder056.Call(ComponentHolder011.Call(this.watchers, index));
				index += Constants.GetResourceId(272);
			}
			// The list is cleared only after every element has been visited, so later EnableItems
			// or DisableItems loops find nothing. The method is public and can also run apart from
			// Dispose.
			ListClearer.Call(this.watchers);
		}

		public bool HasNotifyFilter(NotifyFilters filter)
		{
			// This is an all-bits test, not an any-bit test. With a mask of FileName|LastWrite
			// (1|16 = 17) and filter FileName|Size (1|8 = 9), 17 & 9 = 1, which is not 9, so the
			// result is false. A filter of 0 always returns true.
			return (TimerBell.Call(this.fileWatcher) & filter) == filter;
		}

		public bool HasChangeType(WatcherChangeTypes changeType)
		{
			// Same all-bits rule for change types. With a mask of Created|Deleted (1|2 = 3),
			// asking for Renamed (8) gives 3 & 8 = 0, which is not 8, so the result is false.
			return (ChangeTypeGetter.Call(this.fileWatcher) & changeType) == changeType;
		}

		private void Initialize()
		{
			// This write goes through InstanceHolder46.Call and uses a value combined from a
			// constant and AboutBox.Call's result. It runs before the AddWatcher calls, which read
			// AboutBox.Call again for their buffer size.
			InstanceHolder46.Call(this.fileWatcher, BitwiseCombiner.Invoke((uint)Constants.GetResourceId(276), StaticHolder121.Invoke(AboutBox.Call(this.fileWatcher), (uint)Constants.GetResourceId(280))));
			// The first call passes the FileWatcher's own mask from TimerBell, so its filter test
			// (m & m == m) passes whenever byFilter is true. The other eight calls pass fixed
			// masks. Call order is the order watchers enter the list.
			this.AddWatcher(Constants.GetResourceId(284) != 0, TimerBell.Call(this.fileWatcher));
			this.AddWatcher(Constants.GetResourceId(288) != 0, (NotifyFilters)Constants.GetResourceId(292));
			this.AddWatcher(Constants.GetResourceId(296) != 0, (NotifyFilters)Constants.GetResourceId(300));
			this.AddWatcher(Constants.GetResourceId(304) != 0, (NotifyFilters)Constants.GetResourceId(308));
			this.AddWatcher(Constants.GetResourceId(312) != 0, (NotifyFilters)Constants.GetResourceId(316));
			this.AddWatcher(Constants.GetResourceId(320) != 0, (NotifyFilters)Constants.GetResourceId(324));
			this.AddWatcher(Constants.GetResourceId(328) != 0, (NotifyFilters)Constants.GetResourceId(332));
			this.AddWatcher(Constants.GetResourceId(336) != 0, (NotifyFilters)Constants.GetResourceId(340));
			this.AddWatcher(Constants.GetResourceId(344) != 0, (NotifyFilters)Constants.GetResourceId(348));
		}

		private void AddWatcher(bool byFilter, NotifyFilters filter)
		{
			// When no branch below builds a new watcher, this WatcherHolder.Watcher value is what
			// the later subscriptions and the final null check act on.
			FileSystemWatcher watcher = WatcherHolder.Watcher;
			// The buffer size is AboutBox.Call's value cast to int and multiplied by a constant.
			// For example, a getter value of 8 gives eight times that constant.
			int bufferSize = (int)AboutBox.Call(this.fileWatcher) * Constants.GetResourceId(352);
			if (byFilter)
			{
				// In filter mode, a watcher is built only when every bit of filter is set in the
				// FileWatcher's mask. It receives the FileWatcher's values, this single filter and
				// the buffer size before any handler is attached.
				if (this.HasNotifyFilter(filter))
				{
					watcher = InstanceHolder1062.Invoke(FilterGetter.Call(this.fileWatcher));
					SharedHolder006.Call(watcher, Holder23.Call(this.fileWatcher));
					SubdirSetter.Call(watcher, Holder030.Call(this.fileWatcher));
					StepIndicator.Call(watcher, filter);
					HeaderHolder.Call(watcher, bufferSize);
					int filterValue = (int)filter;
					// Values up to the constant from id 356 go through a switch on their offset
					// from a base constant. Offset 0 goes to HandleModified, 1 to HandleDeleted, 2
					// gets nothing, 3 goes to HandleChanged, and other values are compared with
					// two more constants. Larger values are matched against three constants
					// instead.
					if (filterValue <= Constants.GetResourceId(356))
					{
						switch (filterValue - Constants.GetResourceId(360))
						{
						case 0:
							CreatedSubscriber.Call(watcher, new FileSystemEventHandler(this.HandleModified));
							break;
						case 1:
							CreatedSubscriber.Call(watcher, new FileSystemEventHandler(this.HandleDeleted));
							break;
						case 2:
							// This offset leaves the watcher with no change handler, yet it is
							// still appended to the list below.
							break;
						case 3:
							CreatedSubscriber.Call(watcher, new FileSystemEventHandler(this.HandleChanged));
							break;
						// A value matching neither constant also gets no change handler.
						default:
							if (filterValue == Constants.GetResourceId(364))
							{
								CreatedSubscriber.Call(watcher, new FileSystemEventHandler(this.HandleSecurity));
							}
							else if (filterValue == Constants.GetResourceId(368))
							{
								CreatedSubscriber.Call(watcher, new FileSystemEventHandler(this.HandleSize));
							}
							break;
						}
					}
					else if (filterValue == Constants.GetResourceId(372))
					{
						CreatedSubscriber.Call(watcher, new FileSystemEventHandler(this.HandleAttributes));
					}
					else if (filterValue == Constants.GetResourceId(376))
					{
						CreatedSubscriber.Call(watcher, new FileSystemEventHandler(this.HandleCreated));
					}
					else if (filterValue == Constants.GetResourceId(380))
					{
						CreatedSubscriber.Call(watcher, new FileSystemEventHandler(this.HandleLastWrite));
					}
				}
			}
			else
			{
				// In change-type mode, a fresh watcher is built when any of three change types is
				// requested, or when InstanceHolder68 or HasDisposeFlag reports true. Unlike
				// filter mode, StepIndicator is not called on it.
				if (this.HasChangeType((WatcherChangeTypes)Constants.GetResourceId(384)) || this.HasChangeType((WatcherChangeTypes)Constants.GetResourceId(388)) || this.HasChangeType((WatcherChangeTypes)Constants.GetResourceId(392)) || InstanceHolder68.Call(this.fileWatcher) || HasDisposeFlag.Call(this.fileWatcher))
				{
					watcher = InstanceHolder1062.Invoke(FilterGetter.Call(this.fileWatcher));
					SharedHolder006.Call(watcher, Holder23.Call(this.fileWatcher));
					SubdirSetter.Call(watcher, Holder030.Call(this.fileWatcher));
					HeaderHolder.Call(watcher, bufferSize);
				}
				// The three subscription checks below are independent of the creation check above
				// and of each other. Creation and removal share HandleCreationOrRemoval, which
				// tells them apart by the event's change type.
				if (this.HasChangeType((WatcherChangeTypes)Constants.GetResourceId(396)))
				{
					ChangedSubscriber.Call(watcher, new FileSystemEventHandler(this.HandleCreationOrRemoval));
				}
				if (this.HasChangeType((WatcherChangeTypes)Constants.GetResourceId(400)))
				{
					DeletedSubscriber.Call(watcher, new FileSystemEventHandler(this.HandleCreationOrRemoval));
				}
				if (this.HasChangeType((WatcherChangeTypes)Constants.GetResourceId(404)))
				{
					// Renames use their own handler type because they carry RenamedEventArgs.
					Holder84.Call(watcher, new RenamedEventHandler(this.HandleRenamed));
				}
			}
			// The Error and Disposed hooks apply in both modes to every watcher that reaches this
			// point. With several watchers in the list, each of them can relay its own Error or
			// Disposed event.
			if (watcher != null)
			{
				if (InstanceHolder68.Call(this.fileWatcher))
				{
					ShapeHolder.Call(watcher, new ErrorEventHandler(this.HandleError));
				}
				if (HasDisposeFlag.Call(this.fileWatcher))
				{
					DisposedSubscriber.Call(watcher, new EventHandler(this.HandleDisposed));
				}
				// Only non-null watchers are appended. This list is what ReleaseItems, EnableItems
				// and DisableItems later iterate.
				SingletonHolder22.Call(this.watchers, watcher);
			}
		}

		public void EnableItems()
		{
			// Walks the list like ReleaseItems, passing each watcher to EnableSetter.Call with a
			// flag derived from id 412. The list contents are left as they are.
			int index = Constants.GetResourceId(408);
			while (index < SharedHolder101.Call(this.watchers))
			{
				EnableSetter.Call(ComponentHolder011.Call(this.watchers, index), Constants.GetResourceId(412) != 0);
				index += Constants.GetResourceId(416);
			}
		}

		public void DisableItems()
		{
			// Same loop as EnableItems. Only the resource ids for the start, flag and step differ,
			// so the two methods are told apart solely by the flag those ids produce.
			int index = Constants.GetResourceId(420);
			while (index < SharedHolder101.Call(this.watchers))
			{
				EnableSetter.Call(ComponentHolder011.Call(this.watchers, index), Constants.GetResourceId(424) != 0);
				index += Constants.GetResourceId(428);
			}
		}

		private void HandleChanged(object sender, FileSystemEventArgs e)
		{
			// The WatcherBinding is built from the sender (converted by
			// FileSystemWatcherCast.TryCastToFileSystemWatcher), the event args, and an OptionSet
			// and NotifyFilters pair from constants. The handler field is read at raise time, so
			// subscriptions made after construction still receive events.
			ComponentHolder061.Call(this.changedHandler, this, new WatcherBinding(FileSystemWatcherCast.TryCastToFileSystemWatcher(sender), e, (OptionSet)Constants.GetResourceId(432), (NotifyFilters)Constants.GetResourceId(436)));
		}

		private void HandleCreated(object sender, FileSystemEventArgs e)
		{
			// Each filter-mode handler passes its own pair of resource ids, so subscribers can
			// tell the sources apart through the binding as well as by event.
			ComponentHolder061.Call(this.createdHandler, this, new WatcherBinding(FileSystemWatcherCast.TryCastToFileSystemWatcher(sender), e, (OptionSet)Constants.GetResourceId(440), (NotifyFilters)Constants.GetResourceId(444)));
		}

		private void HandleDeleted(object sender, FileSystemEventArgs e)
		{
			ComponentHolder061.Call(this.deletedHandler, this, new WatcherBinding(FileSystemWatcherCast.TryCastToFileSystemWatcher(sender), e, (OptionSet)Constants.GetResourceId(448), (NotifyFilters)Constants.GetResourceId(452)));
		}

		private void HandleModified(object sender, FileSystemEventArgs e)
		{
			ComponentHolder061.Call(this.modifiedHandler, this, new WatcherBinding(FileSystemWatcherCast.TryCastToFileSystemWatcher(sender), e, (OptionSet)Constants.GetResourceId(456), (NotifyFilters)Constants.GetResourceId(460)));
		}

		private void HandleAttributes(object sender, FileSystemEventArgs e)
		{
			ComponentHolder061.Call(this.attributesHandler, this, new WatcherBinding(FileSystemWatcherCast.TryCastToFileSystemWatcher(sender), e, (OptionSet)Constants.GetResourceId(464), (NotifyFilters)Constants.GetResourceId(468)));
		}

		private void HandleSize(object sender, FileSystemEventArgs e)
		{
			ComponentHolder061.Call(this.sizeHandler, this, new WatcherBinding(FileSystemWatcherCast.TryCastToFileSystemWatcher(sender), e, (OptionSet)Constants.GetResourceId(472), (NotifyFilters)Constants.GetResourceId(476)));
		}

		private void HandleLastWrite(object sender, FileSystemEventArgs e)
		{
			ComponentHolder061.Call(this.lastWriteHandler, this, new WatcherBinding(FileSystemWatcherCast.TryCastToFileSystemWatcher(sender), e, (OptionSet)Constants.GetResourceId(480), (NotifyFilters)Constants.GetResourceId(484)));
		}

		private void HandleSecurity(object sender, FileSystemEventArgs e)
		{
			ComponentHolder061.Call(this.securityHandler, this, new WatcherBinding(FileSystemWatcherCast.TryCastToFileSystemWatcher(sender), e, (OptionSet)Constants.GetResourceId(488), (NotifyFilters)Constants.GetResourceId(492)));
		}

		private void HandleDisposed(object sender, EventArgs e)
		{
			// Disposed, Error and Renamed bindings carry only an OptionSet constant, with no
			// NotifyFilters value.
			ComponentHolder061.Call(this.disposedHandler, this, new WatcherBinding(FileSystemWatcherCast.TryCastToFileSystemWatcher(sender), e, (OptionSet)Constants.GetResourceId(496)));
		}

		private void HandleError(object sender, ErrorEventArgs e)
		{
			// The ErrorEventArgs is passed on as is, so subscribers receive the watcher's error
			// details through the binding.
			ComponentHolder061.Call(this.errorHandler, this, new WatcherBinding(FileSystemWatcherCast.TryCastToFileSystemWatcher(sender), e, (OptionSet)Constants.GetResourceId(500)));
		}

		private void HandleRenamed(object sender, RenamedEventArgs e)
		{
			// Renamed events arrive only from watchers built by the change-type path.
			ComponentHolder061.Call(this.renamedHandler, this, new WatcherBinding(FileSystemWatcherCast.TryCastToFileSystemWatcher(sender), e, (OptionSet)Constants.GetResourceId(504)));
		}

		private void HandleCreationOrRemoval(object sender, FileSystemEventArgs e)
		{
			// This method is reached from both the ChangedSubscriber and DeletedSubscriber
			// hookups, so the change type picks the target. Offset 0 from the base constant raises
			// Creation, offset 1 raises Removal, and any other change type returns without raising
			// anything.
			WatcherChangeTypes changeType = ChangeTypeReader.Call(e);
			switch ((int)changeType - Constants.GetResourceId(508))
			{
			case 0:
				ComponentHolder061.Call(this.creationHandler, this, new WatcherBinding(FileSystemWatcherCast.TryCastToFileSystemWatcher(sender), e, (OptionSet)Constants.GetResourceId(512)));
				return;
			case 1:
				ComponentHolder061.Call(this.removalHandler, this, new WatcherBinding(FileSystemWatcherCast.TryCastToFileSystemWatcher(sender), e, (OptionSet)Constants.GetResourceId(516)));
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Read and written only by Dispose, where it stops a second call from repeating the
		/// release.
		/// </summary>
		private bool isDisposed;

		/// <summary>
		/// Source of every setting that AddWatcher, Initialize and the Has methods read. It is set
		/// once in the constructor and not reassigned in this class.
		/// </summary>
		private FileWatcher fileWatcher;

		/// <summary>
		/// Holds each watcher AddWatcher built, in creation order, until ReleaseItems clears it.
		/// </summary>
		private WatcherList watchers;

		/// <summary>
		/// Each handler field below backs the event of the same name. The add and remove accessors
		/// replace it by compare-and-exchange, and the matching Handle method reads it when
		/// raising.
		/// </summary>
		private ChangeEventHandler changedHandler;

		private ChangeEventHandler createdHandler;

		private ChangeEventHandler deletedHandler;

		private ChangeEventHandler modifiedHandler;

		private ChangeEventHandler attributesHandler;

		private ChangeEventHandler sizeHandler;

		private ChangeEventHandler lastWriteHandler;

		private ChangeEventHandler securityHandler;

		private ChangeEventHandler creationHandler;

		private ChangeEventHandler removalHandler;

		private ChangeEventHandler renamedHandler;

		private ChangeEventHandler errorHandler;

		private ChangeEventHandler disposedHandler;
	}
}
