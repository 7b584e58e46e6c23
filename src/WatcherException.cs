/*
 * Sealed exception that only passes its message to the base Exception.
 */
using System;
namespace App
{
	internal sealed class WatcherException : Exception
	{
		public WatcherException(string message)
			: base(message)
		{
		}
	}
}
