/*
 * Renders an account's initials in white, centred over a square bitmap of the given icon sized for
 * the current DPI.
 */
using System.Drawing;
using Garletor.Desktop.Common;

namespace Garletor.BestMatchService.Contracts.Account.Icon
{
	public static class AccountIcon
	{
		public static System.Drawing.Image GenerateBitmapAccount(string accountName, System.Drawing.Icon icon, int size = 16)
		{
			Size iconSize = DpiAwareUtil.GetIconSizeForCurrentDpi(size);
			string text = Initials.ExtractInitialsFromName(accountName);
			// Width is passed for both dimensions, so the bitmap is always square.
			System.Drawing.Bitmap bitmap = IconUtil.IconToBitmap(icon, iconSize.Width, iconSize.Width);
			Graphics graphics = Graphics.FromImage(bitmap);
			// The font size scales from 6.5 at 16 pixels; for example, a 32-pixel icon with a
			// scaling factor of 1 gives 13.
			float num = 6.5f * (float)iconSize.Width / 16f / DpiAwareUtil.GetDpiScalingFactor().Width;
			Font font = new Font("sans-serif", num, FontStyle.Regular);
			SizeF sizeF = graphics.MeasureString(text, font);
			int num2 = (int)((iconSize.Height - sizeF.Height) / 2.0);
			// These offsets centre the measured text, and they turn negative when the text is
			// larger than the icon.
			int num3 = (iconSize.Width - (int)sizeF.Width) / 2;
			System.Drawing.Brush brush = new SolidBrush(Color.White);
			graphics.DrawString(text, font, brush, num3, num2);
			graphics.Dispose();
			brush.Dispose();
			bitmap.MakeTransparent();
			return bitmap;
		}
	}
}
