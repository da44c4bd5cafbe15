using System;
using System.Drawing;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Scales sizes designed at 96 DPI to the screen's DPI.
	/// </summary>
	public static class DpiAwareUtil
	{
		private const float DesignDpi = 96f;
		private static SizeF? _scalingFactor;

		/// <summary>
		/// The screen's DPI over 96 on each axis, read once: 1.5 at 144 DPI.
		/// </summary>
		public static SizeF GetDpiScalingFactor()
		{
			if (_scalingFactor == null)
			{
				using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
				{
					_scalingFactor = new SizeF(graphics.DpiX / DesignDpi, graphics.DpiY / DesignDpi);
				}
			}

			return _scalingFactor.Value;
		}

		public static int AdjustWidthForCurrentDpi(int width)
		{
			return (int)Math.Round(width * GetDpiScalingFactor().Width);
		}

		public static int AdjustHeightForCurrentDpi(int height)
		{
			return (int)Math.Round(height * GetDpiScalingFactor().Height);
		}

		/// <summary>
		/// The size at which to draw a square icon designed at <paramref name="size"/> pixels.
		/// </summary>
		public static Size GetIconSizeForCurrentDpi(int size)
		{
			return new Size(AdjustWidthForCurrentDpi(size), AdjustHeightForCurrentDpi(size));
		}
	}
}
