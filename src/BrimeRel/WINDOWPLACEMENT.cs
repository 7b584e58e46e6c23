using System;
using System.Drawing;

namespace BrimeRel
{
	/// <summary>
	/// The native window placement record that GetWindowPlacement fills and SetWindowPlacement reads.
	/// </summary>
	[Serializable]
	public struct WINDOWPLACEMENT
	{
		public int length;
		public int flags;
		public int showCmd;
		public Point ptMinPosition;
		public Point ptMaxPosition;
		public RECT rcNormalPosition;
	}
}
