/*
 * Tracks whether the directory at the inherited Path exists by polling it on its own thread rather
 * than through file-system notifications. Constructors store an optional interval and WatchedPath,
 * then ComponentInit derives the final interval and may create the thread. PollLoop raises
 * PathAvailabilityChanged whenever Directory.Exists disagrees with OldValue.
 */
using System;
using System.IO;
using System.Threading;
namespace App
{
	public sealed class PathAvailabilityWatcher : FileSystemWatcher
	{
		public readonly int PollDelay = Constants.GetResourceId(188);
		/// <summary>
		/// The empty starting handler lets RaiseAvailableEvent invoke the event without a null
		/// check.
		/// </summary>
		public event ValueChangedHandler PathAvailabilityChanged = delegate { };
		private bool OldValue = Constants.GetResourceId(192) != 0;
		private int RetryInterval = Constants.GetResourceId(196);
		private Thread WatcherThread;
		public string WatchedPath = ResourceStrings.GetKey(586);
		private bool ThreadRunning;
		public PathAvailabilityWatcher()
		{
			ComponentInit();
		}
		public PathAvailabilityWatcher(string OSPath)
			: base(OSPath)
		{
			ComponentInit();
		}
		public PathAvailabilityWatcher(int retryInterval)
		{
			RetryInterval = retryInterval;
			ComponentInit();
		}
		public PathAvailabilityWatcher(string OSPath, int retryInterval)
			: base(OSPath)
		{
			RetryInterval = retryInterval;
			ComponentInit();
		}
		public PathAvailabilityWatcher(int retryInterval, string TempFilePath)
		{
			RetryInterval = retryInterval;
			WatchedPath = TempFilePath;
			ComponentInit();
		}
		public PathAvailabilityWatcher(string OSPath, int retryInterval, string TempFilePath)
			: base(OSPath)
		{
			RetryInterval = retryInterval;
			WatchedPath = TempFilePath;
			ComponentInit();
		}
		/// <summary>
		/// Constructor bodies set RetryInterval and WatchedPath before this runs, so an interval r
		/// becomes max(floor, r + PollDelay). The thread is created only if the result exceeds a
		/// second threshold; otherwise Start and Stop have no thread to act on.
		/// </summary>
		private void ComponentInit()
		{
			RetryInterval = Math.Max(Constants.GetResourceId(160), RetryInterval + PollDelay);
			if (RetryInterval > Constants.GetResourceId(164))
			{
				WatcherThread = new Thread(PollLoop);
				WatcherThread.Name = WatchedPath;
				WatcherThread.IsBackground = Constants.GetResourceId(168) != 0;
			}
		}
		public void Stop()
		{
			ThreadRunning = Constants.GetResourceId(172) != 0;
			if (WatcherThread != null)
			{
				WatcherThread.Abort();
			}
		}
		public void Start()
		{
			ThreadRunning = Constants.GetResourceId(176) != 0;
			// Only an unstarted thread is started, so calling Start after the thread has run does
			// not restart it.
			if (WatcherThread != null && (WatcherThread.ThreadState & ThreadState.Unstarted) != 0)
			{
				WatcherThread.Start();
			}
		}
		public void PollLoop()
		{
			while (ThreadRunning)
			{
				// Each branch updates OldValue before raising, so the event reports the newly
				// observed state.
				if (OldValue)
				{
					if (!Directory.Exists(Path))
					{
						OldValue = Constants.GetResourceId(180) != 0;
						RaiseAvailableEvent();
					}
				}
				else if (Directory.Exists(Path))
				{
					OldValue = Constants.GetResourceId(184) != 0;
					RaiseAvailableEvent();
				}
				// The sleep runs on every pass, whether or not an event fired.
				Thread.Sleep(RetryInterval);
			}
		}
		private void RaiseAvailableEvent()
		{
			PathAvailabilityChanged(this, new PathAvailabilityEventArgs(OldValue));
		}
	}
}
