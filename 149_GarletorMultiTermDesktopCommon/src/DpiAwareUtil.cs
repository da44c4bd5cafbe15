/*
 * Converts sizes laid out for 96 DPI to the screen's DPI. Each axis is multiplied by its own DPI
 * over 96. Both values are read once from a 1×1 bitmap's Graphics and cached.
 */
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// Scales sizes given for 96 dots per inch to the screen's resolution.
    /// </summary>
    public static class DpiAwareUtil
    {
        private const float DefaultDpi = 96f;
        private static float? _dpiX;
        private static float? _dpiY;

        public static int AdjustWidthForCurrentDpi(int width)
        {
            // Example: 100 at 144 DPI gives 100 × 144 / 96 = 150; the cast truncates, so 10 at 120
            // DPI gives 12.5, then 12.
            return (int)(width * DpiX / DefaultDpi);
        }

        public static int AdjustHeightForCurrentDpi(int height)
        {
            return (int)(height * DpiY / DefaultDpi);
        }

        private static float DpiX
        {
            get
            {
                ReadDpi();
                return _dpiX.Value;
            }
        }

        private static float DpiY
        {
            get
            {
                ReadDpi();
                return _dpiY.Value;
            }
        }

        private static void ReadDpi()
        {
            // Both values are set together, so checking _dpiX alone is enough.
            if (_dpiX.HasValue)
            {
                return;
            }

            // A bitmap-backed Graphics gives the DPI without needing a window handle.
            using (var bitmap = new Bitmap(1, 1))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                _dpiX = graphics.DpiX;
                _dpiY = graphics.DpiY;
            }
        }
    }
}
