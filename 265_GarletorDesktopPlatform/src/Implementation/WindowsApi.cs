/*
 * Holds P/Invoke declarations and marshalled layouts for shell, GDI, window and visual-style
 * calls; callers fill the structures and release the handles they get.
 */
using System;
using System.Runtime.InteropServices;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// The Win32 calls the platform makes.
	/// </summary>
	internal static class WindowsApi
	{
		/// <summary>
		/// Sequential layout with Unicode strings matches the native wide-character structure;
		/// because it is a class, it is passed by reference and [In, Out] copies the results back.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public class SHELLEXECUTEINFO_U
		{
			/// <summary>
			/// Must hold the structure's marshalled size, for example Marshal.SizeOf of this class,
			/// before ShellExecuteEx is called.
			/// </summary>
			public int cbSize;
			public int fMask;
			public IntPtr hwnd;
			public string lpVerb;
			public string lpFile;
			public string lpParameters;
			public string lpDirectory;
			public int nShow;
			public IntPtr hInstApp;
			public IntPtr lpIDList;
			public string lpClass;
			public IntPtr hkeyClass;
			public int dwHotKey;
			public IntPtr hIcon;
			public IntPtr hProcess;
		}

		/// <summary>
		/// With SetLastError, callers can read the failure code through Marshal.GetLastWin32Error
		/// after a false return.
		/// </summary>
		[DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern bool ShellExecuteEx([In, Out] SHELLEXECUTEINFO_U info);

		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);

		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct POINT
		{
			public int x;
			public int y;
		}

		[DllImport("user32.dll")]
		public static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

		[DllImport("user32.dll")]
		public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool bRepaint);

		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

		[DllImport("gdi32.dll")]
		public static extern bool GetViewportOrgEx(IntPtr hdc, ref POINT lpPoint);

		[DllImport("uxtheme.dll")]
		public static extern bool IsAppThemed();

		/// <summary>
		/// A handle opened here is released with CloseThemeData; IntPtr.Zero means no theme data
		/// was opened.
		/// </summary>
		[DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr OpenThemeData(IntPtr hwnd, string pszClassList);

		[DllImport("uxtheme.dll")]
		public static extern int DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pRect, ref RECT pClipRect);

		[DllImport("uxtheme.dll")]
		public static extern int CloseThemeData(IntPtr hTheme);
	}
}
