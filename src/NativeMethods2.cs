/*
 * Declares the user32 entry points used by the list view and window placement code. SendMessage is
 * imported twice under different managed names. One overload passes ListViewItemInfo by reference
 * and gets back what the native side writes into it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace App
{
	internal sealed class NativeMethods2
	{
		[DllImport("user32.dll", EntryPoint = "GetWindowPlacement")]
		public static extern bool GetWindowPlacement(IntPtr hWnd, out BrimeRel.WINDOWPLACEMENT placement);

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern IntPtr SendMessageLvItem(IntPtr hWnd, int msg, IntPtr wParam, ref ListViewExtensions.ListViewItemInfo item);

		[DllImport("user32.dll", EntryPoint = "SetWindowPlacement")]
		public static extern bool SetWindowPlacement(IntPtr hWnd, [In] ref BrimeRel.WINDOWPLACEMENT placement);

		/// <summary>
		/// Point is passed by value as its two int coordinates.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
		public static extern IntPtr WindowFromPoint(Point point);
	}
}
