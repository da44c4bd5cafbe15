using System;
using System.Drawing;
using Garletor.Desktop.Common.Dpi;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Scales sizes from the 96 DPI they are designed at to the screen's DPI.
	/// </summary>
	public static class DpiAwareUtil
	{
		private static SizeF? _scalingFactor;

		/// <summary>
		/// The screen DPI over 96 on each axis: 1.5 at 144 DPI. Asks the best algorithm for this
		/// system, and the screen's graphics where the system has no DPI functions.
		/// </summary>
		public static SizeF GetDpiScalingFactor()
		{
			if (_scalingFactor == null)
			{
				try
				{
					_scalingFactor = new DpiScalingService(new OsDetector()).GetBestAlgorithm().GetDpiScalingFactor();
				}
				catch (Exception)
				{
					using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
					{
						_scalingFactor = new SizeF(g.DpiX / DpiConstants.DPI_UNIT_SIZE, g.DpiY / DpiConstants.DPI_UNIT_SIZE);
					}
				}
			}
			return _scalingFactor.Value;
		}

		public static float GetHorizontalScalingFactor()
		{
			return GetDpiScalingFactor().Width;
		}

		/// <summary>
		/// The size at which to draw a square icon designed at <paramref name="size"/> pixels.
		/// </summary>
		public static Size GetIconSizeForCurrentDpi(int size)
		{
			SizeF factor = GetDpiScalingFactor();
			return new Size((int)Math.Round(size * factor.Width), (int)Math.Round(size * factor.Height));
		}

		/// <summary>
		/// What the operating system version checks of <see cref="DpiScalingService"/> read.
		/// </summary>
		private class OsDetector : IOsDetector
		{
			public int MajorVersion
			{
				get { return Environment.OSVersion.Version.Major; }
			}

			public int MinorVersion
			{
				get { return Environment.OSVersion.Version.Minor; }
			}
		}
	}
}
