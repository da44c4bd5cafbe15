using System.Drawing;
using System.Drawing.Drawing2D;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// Turns icons into bitmaps of a given size.
    /// </summary>
    public static class IconUtil
    {
        /// <summary>
        /// The icon's image of the size nearest to the one asked for, drawn on a bitmap of that size;
        /// null for no icon.
        /// </summary>
        public static Bitmap IconToBitmap(this Icon icon, int width, int height)
        {
            if (icon == null)
            {
                return null;
            }

            using (var sized = new Icon(icon, width, height))
            {
                var bitmap = new Bitmap(width, height);
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.DrawIcon(sized, new Rectangle(0, 0, width, height));
                }

                return bitmap;
            }
        }

        /// <summary>
        /// Keeps the icon's own size.
        /// </summary>
        public static Bitmap IconToBitmap(this Icon icon)
        {
            return icon == null ? null : IconToBitmap(icon, icon.Width, icon.Height);
        }
    }
}
