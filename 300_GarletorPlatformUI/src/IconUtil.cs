using System.Drawing;
using System.Drawing.Drawing2D;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Turns icons into bitmaps for controls that show images.
	/// </summary>
	public static class IconUtil
	{
		/// <summary>
		/// Draws the icon's image that best fits the size, scaled to exactly width x height pixels.
		/// </summary>
		public static Bitmap IconToBitmap(this Icon icon, int width, int height)
		{
			if (icon == null)
			{
				return null;
			}

			var bitmap = new Bitmap(width, height);
			using (var sized = new Icon(icon, width, height))
			using (var source = sized.ToBitmap())
			using (var graphics = Graphics.FromImage(bitmap))
			{
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(source, new Rectangle(0, 0, width, height));
			}

			return bitmap;
		}

		/// <summary>
		/// The icon's own image at its own size.
		/// </summary>
		public static Bitmap IconToBitmap(this Icon icon)
		{
			return icon?.ToBitmap();
		}
	}
}
