using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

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

		/// <summary>
		/// The image drawn for the screen's DPI: of NAME, NAME_1_25x, NAME_1_5x, NAME_1_75x, NAME_2x and
		/// NAME_2_25x in the resources, the largest whose scale is not above the screen's.
		/// </summary>
		public static Image GetImageForCurrentDpi(ResourceManager resourceManager, CultureInfo culture, string name)
		{
			var factor = GetDpiScalingFactor().Width;
			var scaled = new[] { (2.25f, "_2_25x"), (2f, "_2x"), (1.75f, "_1_75x"), (1.5f, "_1_5x"), (1.25f, "_1_25x") };
			foreach (var (scale, suffix) in scaled)
			{
				if (factor >= scale && resourceManager.GetObject(name + suffix, culture) is Image image)
				{
					return image;
				}
			}

			return (Image)resourceManager.GetObject(name, culture);
		}

		/// <summary>
		/// Scales a height laid out beside an icon designed at <paramref name="iconSize"/> pixels by the size the
		/// icon is drawn at, of the picture scales <see cref="GetImageForCurrentDpi"/> picks from: at 144 DPI a
		/// 24-pixel icon is drawn at 36, so 8 gives 12.
		/// </summary>
		public static int AdjustHeightWithIconScalingFactor(int height, int iconSize)
		{
			var factor = GetDpiScalingFactor().Height;
			var scale = new[] { 2.25f, 2f, 1.75f, 1.5f, 1.25f }.FirstOrDefault(step => factor >= step);
			return (int)Math.Round(height * Math.Round(iconSize * Math.Max(scale, 1f)) / iconSize);
		}

		/// <summary>
		/// Makes the font Windows Forms controls take by default the system's message box font at the
		/// designed size (8.25 pt), so that forms laid out at 96 DPI scale with the DPI only. Runtimes
		/// that keep the default font elsewhere keep their own.
		/// </summary>
		public static void FixDefaultFontSize()
		{
			var field = typeof(Control).GetField("defaultFont", BindingFlags.Static | BindingFlags.NonPublic);
			if (field != null && field.FieldType == typeof(Font))
			{
				field.SetValue(null, new Font(SystemFonts.MessageBoxFont.FontFamily, 8.25f));
			}
		}
	}
}
