/*
 * Computes a system-wide DPI scaling factor from the desktop device context. GDI reports both the
 * physical desktop resolution and the logical resolution, and their ratio on each axis is the
 * scale. When a ratio is 1 or less but Graphics reports more than 96 DPI on that axis, that DPI
 * divided by 96 is used instead. The device context is released before the result is returned.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Garletor.Desktop.Common.Dpi
{
    /// <summary>
    /// Algorithm that calculates DPI scaling factor based Devide.GetDeviceCaps() function.
    ///
    /// https://msdn.microsoft.com/en-us/library/windows/desktop/dd145230(v=vs.85).aspx
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class DpiPerSystemLegacyAlgorithm : IDpiAlgorithm
    {
        // ReSharper disable InconsistentNaming
        private enum DeviceCap
        {
            HORZRES = 8,
            VERTRES = 10,
            DESKTOPVERTRES = 117,
            DESKTOPHORZRES = 118
        }

        // ReSharper restore InconsistentNaming
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(nint hdc, int nIndex);

        /// <summary>
        /// Calculated DPI value by Device.GetDeviceCaps() function.
        /// </summary>
        /// <returns></returns>
        public SizeF GetDpiScalingFactor()
        {
            // A zero window handle gives a Graphics for the whole desktop, whose DpiX and DpiY
            // feed the fallback below.
            var g = Graphics.FromHwnd(IntPtr.Zero);
            // desktop holds the vertical DPI and deskdpi the horizontal DPI; they are paired with
            // height and width respectively below.
            var desktop = g.DpiY;
            var deskdpi = g.DpiX;
            var desktopDc = g.GetHdc();
            var logicalScreenHeight = GetDeviceCaps(
                desktopDc, (int)DeviceCap.VERTRES);
            var physicalScreenHeight = GetDeviceCaps(
                desktopDc, (int)DeviceCap.DESKTOPVERTRES);
            var logicalScreenWidth = GetDeviceCaps(desktopDc,
                (int)DeviceCap.HORZRES);
            var physicalScreenWidth = GetDeviceCaps(
                desktopDc, (int)DeviceCap.DESKTOPHORZRES);

            // Example: a physical width of 2880 over a logical width of 1920 gives 1.5.
            var dpiScalingFactorWidth = physicalScreenWidth / (float)logicalScreenWidth;
            var dpiScalingFactorHeight = physicalScreenHeight / (float)logicalScreenHeight;

            // if the reported desktopDPI is > 96 but the scalingFactor is 1, 
            // try to correct based on the reported desktopDpi
            if (deskdpi > DpiConstants.DPI_UNIT_SIZE && dpiScalingFactorWidth <= 1)
            {
                // Example: equal physical and logical widths give a ratio of 1, but a DpiX of 120
                // turns the factor into 120 / 96 = 1.25.
                dpiScalingFactorWidth = deskdpi / DpiConstants.DPI_UNIT_SIZE;
            }
            if (desktop > DpiConstants.DPI_UNIT_SIZE && dpiScalingFactorHeight <= 1)
            {
                dpiScalingFactorHeight = desktop / DpiConstants.DPI_UNIT_SIZE;
            }

            // Released only after every GetDeviceCaps read, since each read needs the HDC.
            g.ReleaseHdc(desktopDc);

            return new SizeF()
            {
                Width = dpiScalingFactorWidth,
                Height = dpiScalingFactorHeight
            };
        }
    }
}
