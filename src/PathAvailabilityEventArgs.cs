/*
 * Event data with one settable flag that PathAvailabilityWatcher fills with its current
 * availability state.
 */
using System;
namespace App
{
	public sealed class PathAvailabilityEventArgs : EventArgs
	{
		private bool isAvailable;
		public PathAvailabilityEventArgs(bool State)
		{
			PathIsAvailable = State;
		}
		public bool PathIsAvailable
		{
			get
			{
				return isAvailable;
			}
			set
			{
				isAvailable = value;
			}
		}
	}
}
