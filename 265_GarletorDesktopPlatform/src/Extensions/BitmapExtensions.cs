/*
 * Converts a GDI+ Bitmap into a frozen WPF ImageSource, either at its own size or scaled to a
 * given width and height; both public overloads funnel into one private method that creates a GDI
 * bitmap handle, copies it into a bitmap source and then deletes the handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Garletor.Desktop.Platform.Implementation;

namespace Garletor.Desktop.Platform.Extensions
{
    public static class BitmapExtensions
    {
        public static ImageSource ToImageSource(this Bitmap bitmap, int width, int height)
        {
            return bitmap.ToImageSource(BitmapSizeOptions.FromWidthAndHeight(width, height));
        }

        public static ImageSource ToImageSource(this Bitmap bitmap)
        {
            return bitmap.ToImageSource(BitmapSizeOptions.FromEmptyOptions());
        }

        private static ImageSource ToImageSource(this Bitmap bitmap, BitmapSizeOptions bitmapSizeOptions)
        {
            var handle = bitmap.GetHbitmap();

            var imageSource = Imaging.CreateBitmapSourceFromHBitmap(
                handle,
                IntPtr.Zero,
                System.Windows.Int32Rect.Empty,
                bitmapSizeOptions);

            // Freezing makes the source read-only, so WPF allows it to be used from threads other
            // than the creating one.
            imageSource.Freeze();

            // The handle from GetHbitmap is a GDI object the caller has to delete; a failed delete
            // throws Win32Exception.
            if (!WindowsApi.DeleteObject(handle))
                throw new Win32Exception();

            return imageSource;
        }
    }
}
