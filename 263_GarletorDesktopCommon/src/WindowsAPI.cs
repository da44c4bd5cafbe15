/*
 * Declares the user32 functions for sending messages to native windows, finding child windows, and
 * subclassing a window by swapping its window procedure and passing messages on to the previous
 * one.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// The user32 functions the controls call on native windows.
	/// </summary>
	public static class WindowsAPI
	{
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, Msg msg, int wParam, int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, Msg msg, int wParam, string lParam);

		/// <summary>
		/// The window writes its text into the StringBuilder, so its capacity must be large enough
		/// before the call.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, Msg msg, int wParam, StringBuilder lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string className, string windowName);

		/// <summary>
		/// Returns the previous procedure, for CallWindowProc; the delegate must stay referenced
		/// while installed, since native code keeps only a pointer to it.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr SetWindowLong(IntPtr hWnd, int index, WindowProcDelegate newProc);

		[DllImport("user32.dll")]
		public static extern IntPtr SetWindowLong(IntPtr hWnd, int index, IntPtr newProc);

		[DllImport("user32.dll")]
		public static extern int CallWindowProc(IntPtr prevWndFunc, IntPtr hWnd, uint msg, uint wParam, int lParam);
	}
}
