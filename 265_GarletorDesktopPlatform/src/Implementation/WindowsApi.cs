using System;
using System.Runtime.InteropServices;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// The Win32 calls the platform makes.
	/// </summary>
	internal static class WindowsApi
	{
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public class SHELLEXECUTEINFO_U
		{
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

		[DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern bool ShellExecuteEx([In, Out] SHELLEXECUTEINFO_U info);

		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);
	}
}
