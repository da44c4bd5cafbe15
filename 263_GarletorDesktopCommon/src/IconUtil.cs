using System.Drawing;
using System.Drawing.Drawing2D;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Converts icons to bitmaps of a given size.
	/// </summary>
	public static class IconUtil
	{
		/// <summary>
		/// The icon's image nearest to <paramref name="width"/> x <paramref name="height"/>, drawn
		/// at that size on a transparent bitmap.
		/// </summary>
		public static Bitmap IconToBitmap(Icon icon, int width, int height)
		{
			Bitmap bitmap = new Bitmap(width, height);
			using (Icon sized = new Icon(icon, width, height))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawIcon(sized, new Rectangle(0, 0, width, height));
			}
			return bitmap;
		}
	}
}
