using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Garletor.MultiTerm.Client.UI.WPF.Controls
{
    /// <summary>
    /// What the client's WPF controls share: the program's Windows Forms pictures (icons and bitmaps from its
    /// resources) as WPF image sources, and tooltips.
    /// </summary>
    public static class SharedUi
    {
        /// <summary>
        /// The icon as an image source; null for no icon.
        /// </summary>
        public static ImageSource SourceFromIcon(Icon icon)
        {
            if (icon == null)
            {
                return null;
            }
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>
        /// The bitmap as an image source; null for no bitmap.
        /// </summary>
        public static ImageSource SourceFromBitmap(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return null;
            }
            IntPtr handle = bitmap.GetHbitmap();
            try
            {
                return Imaging.CreateBitmapSourceFromHBitmap(handle, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                DeleteObject(handle);
            }
        }

        /// <summary>
        /// The bitmap as an image element, at its own size (for a menu item's icon).
        /// </summary>
        public static System.Windows.Controls.Image ImageFromBitmap(Bitmap bitmap)
        {
            return new System.Windows.Controls.Image { Source = SourceFromBitmap(bitmap), Width = bitmap.Width, Height = bitmap.Height };
        }

        /// <summary>
        /// A tooltip showing the text; its lines are kept.
        /// </summary>
        public static object GetTooltipContent(string text)
        {
            return new ToolTip { Content = new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, MaxWidth = 400 } };
        }

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr handle);
    }
}
