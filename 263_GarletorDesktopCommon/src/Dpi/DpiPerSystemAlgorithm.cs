/*
 * Computes a horizontal and vertical DPI scaling factor for the monitor nearest to the current
 * process's main window. It takes the effective DPI that Shcore reports for that monitor and
 * divides it by the 96 DPI unit.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using static System.Diagnostics.Process;

namespace Garletor.Desktop.Common.Dpi
{
    /// <summary>
    /// Algorithm that calculates DPI scaling factor based on Microsoft.Moniter:
    /// https://msdn.microsoft.com/en-us/library/windows/desktop/dn280511(v=vs.85).aspx
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class DpiPerSystemAlgorithm : IDpiAlgorithm
    {
        [DllImport("User32.dll", SetLastError = true)]
        public static extern nint MonitorFromWindow(nint hwnd, DpiConstants.MonitorFlags dwFlags);

        [DllImport("Shcore.dll", SetLastError = true)]
        private static extern int GetDpiForMonitor(
            [In] nint hMonitor,
            [In] DpiConstants.MonitorDpiType dpiType, [Out] out uint dpiX, [Out] out uint dpiY);

        /// <summary>
        /// Gets the DPI values using Microsoft algorithm.
        /// </summary>
        /// <returns></returns>
        public SizeF GetDpiScalingFactor()
        {
            nint mainWindowHandle = GetCurrentProcess().MainWindowHandle;
            // MONITOR_DEFAULTTONEAREST is used instead of MONITOR_DEFAULTTONULL so that a window
            // lying outside every monitor still resolves to a monitor handle.
            nint hwndMonitor = MonitorFromWindow(mainWindowHandle, DpiConstants.MonitorFlags.MONITOR_DEFAULTTONEAREST);

            uint dpiX, dpiY;
            int hrDPI = GetDpiForMonitor(hwndMonitor, DpiConstants.MonitorDpiType.MDT_Default, out dpiX, out dpiY);
            // Any non-zero HRESULT resets both axes to 96, so a failed query yields a factor of
            // exactly 1.0 on each axis.
            if (hrDPI != 0)
                dpiX = dpiY = (uint)DpiConstants.DPI_UNIT_SIZE;

            // Example: a monitor reporting 144 DPI gives 144 / 96 = 1.5 for both Width and Height.
            return new SizeF
            {
                Width = dpiX / DpiConstants.DPI_UNIT_SIZE,
                Height = dpiY / DpiConstants.DPI_UNIT_SIZE
            };
        }
    }
}
