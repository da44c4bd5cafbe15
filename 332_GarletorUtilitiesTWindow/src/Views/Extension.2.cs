/*
 * Turns a GDI+ Bitmap into a WPF BitmapSource through a GDI bitmap handle, and returns null rather
 * than throwing when any step fails.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using log4net;

namespace Garletor.Utilities.TWindow.Views
{
	public static class Extension
	{
		[DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr hObject);
		public static System.Windows.Media.Imaging.BitmapSource ToBitmapSource(this System.Drawing.Bitmap source)
		{
			try
			{
				BitmapSource result = null;
				// Any failure here, such as a null source, reaches the outer catch and is logged
				// as a warning.
				IntPtr hBitmap = source.GetHbitmap();
				try
				{
					result = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
				}
				catch (Exception)
				{
					// A failed conversion gives null without logging, but the handle is still
					// freed below.
					result = null;
				}
				finally
				{
					// GetHbitmap creates a GDI object that this code owns, so it is deleted
					// whether or not the conversion succeeded.
					DeleteObject(hBitmap);
				}
				return result;
			} catch (Exception ex) {
				LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType).Warn(ex);
				return null;
			}
		}
		
	}
}
