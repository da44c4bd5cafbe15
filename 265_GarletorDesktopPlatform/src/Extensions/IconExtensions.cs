/*
 * Turns an Icon into a WPF ImageSource by converting it to a Bitmap first and reusing the Bitmap
 * conversions.
 */
using System.Drawing;
using System.Windows.Media;

namespace Garletor.Desktop.Platform.Extensions
{
    public static class IconExtensions
	{
		public static ImageSource ToImageSource(this Icon icon)
		{
			var bitmap = icon.ToBitmap();
			return bitmap.ToImageSource();
		}

		public static ImageSource ToImageSource(this Icon icon, int width, int height)
		{
			var bitmap = icon.ToBitmap();
			return bitmap.ToImageSource(width, height);
		}
	}
}
