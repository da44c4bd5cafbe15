/*
 * Converts a GDI icon into a WPF ImageSource by going through a bitmap and its native HBITMAP
 * handle.
 */
using System;
using System.Windows.Media;

namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    public static class IconExtensions
    {
        public static ImageSource ToImageSource(this System.Drawing.Icon icon)
        {
            var bitmap = icon.ToBitmap();
            IntPtr hBitmap = bitmap.GetHbitmap();

            ImageSource wpfBitmap = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                hBitmap,
                IntPtr.Zero,
                System.Windows.Int32Rect.Empty,
                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

            // CreateBitmapSourceFromHBitmap copies the pixels, so the handle from GetHbitmap can
            // be freed right away; if the release fails, this throws with the last Win32 error.
            if (!DeleteObject(hBitmap))
            {
                throw new System.ComponentModel.Win32Exception();
            }

            return wpfBitmap;
        }

        [System.Runtime.InteropServices.DllImport("gdi32.dll", SetLastError = true)]
        private static extern bool DeleteObject(IntPtr hObject);
    }
}
