/*
 * Converts a GDI+ Bitmap into a WPF BitmapSource by way of a native GDI bitmap handle, and returns
 * null instead of throwing when the conversion fails.
 */
using System;
using System.Drawing;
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
    public static BitmapSource ToBitmapSource(this Bitmap source)
    {
      try
      {
        BitmapSource returnValue = null;
        IntPtr handle = source.GetHbitmap();
        try
        {
          returnValue = Imaging.CreateBitmapSourceFromHBitmap(handle, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
        catch (Exception)
        {
          returnValue = null;
        }
        finally
        {
          // GetHbitmap creates a GDI object that the caller owns, so it is released here whether
          // or not the conversion succeeded.
          DeleteObject(handle);
        }
        return returnValue;
      }
      catch (Exception ex)
      {
        ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        log.Warn(ex);
        return null;
      }
    }
  }
}
