/*
 * Works out the display scaling factor for the monitor nearest the current process's main window
 * by asking the system for that monitor's effective DPI and dividing it by 96, the DPI at 100%
 * scaling.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Garletor.Platform.UI.Dpi
{
	[ExcludeFromCodeCoverage]
	public class DpiPerSystemAlgorithm : IDpiAlgorithm
	{
		[DllImport("User32.dll", SetLastError = true)]
		public static extern nint MonitorFromWindow(nint hwnd, DpiConstants.MonitorFlags dwFlags);

		[DllImport("Shcore.dll", SetLastError = true)]
		private static extern int GetDpiForMonitor(nint hMonitor, DpiConstants.MonitorDpiType dpiType, out uint dpiX, out uint dpiY);

		#region IDPIAlgorithm Members   
		public SizeF GetDpiScalingFactor()
		{
			var mainWindowHandle	= Process.GetCurrentProcess().MainWindowHandle;
			var monitorHandle		= MonitorFromWindow(mainWindowHandle, DpiConstants.MonitorFlags.MONITOR_DEFAULTTONEAREST);

			// default to 96 if the call fails
			var retVal = GetDpiForMonitor(monitorHandle, DpiConstants.MonitorDpiType.MDT_Effective_DPI, out var dpiX, out var dpiY);
			// A nonzero result means the call failed, and the code then falls back to 96 DPI,
			// which gives a factor of 1.0.
			if (retVal != 0)
			{
				dpiX = dpiY = 96;
			}
			// For example, 144 DPI gives 144 / 96 = 1.5 on each axis.
			return new SizeF { Width = (dpiX / DpiConstants.DPI_UNIT_SIZE), Height = (dpiY / DpiConstants.DPI_UNIT_SIZE) };
		}
		#endregion
	}
}
