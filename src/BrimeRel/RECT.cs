/*
 * Holds a rectangle's four int edge coordinates, set one at a time or all together through the
 * constructor.
 */
using System;

namespace BrimeRel
{
	[Serializable]
	public struct RECT
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public RECT(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
	}
}
