using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Turns icons into bitmaps for controls that show images, and images into icons.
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

		/// <summary>
		/// An icon of the image at the image's size (at most 256 x 256 pixels), its transparency kept; null for no
		/// image.
		/// </summary>
		public static Icon BitmapToIcon(this Image image)
		{
			if (image == null)
			{
				return null;
			}

			// One 32-bit image in an icon file: the directory, the image's header (twice the height, for the colour
			// rows and the mask rows), the colour rows bottom up, then an empty mask (the alpha channel carries the
			// transparency).
			int width = image.Width;
			int height = image.Height;
			int maskSize = (width + 31) / 32 * 4 * height;
			int imageSize = 40 + width * height * 4 + maskSize;
			using (var bitmap = new Bitmap(image))
			using (var stream = new MemoryStream())
			using (var writer = new BinaryWriter(stream))
			{
				writer.Write((short)0);
				writer.Write((short)1);
				writer.Write((short)1);
				writer.Write((byte)(width % 256));
				writer.Write((byte)(height % 256));
				writer.Write((short)0);
				writer.Write((short)1);
				writer.Write((short)32);
				writer.Write(imageSize);
				writer.Write(22);

				writer.Write(40);
				writer.Write(width);
				writer.Write(height * 2);
				writer.Write((short)1);
				writer.Write((short)32);
				writer.Write(0);
				writer.Write(imageSize - 40);
				writer.Write(new byte[16]);
				for (int y = height - 1; y >= 0; y--)
				{
					for (int x = 0; x < width; x++)
					{
						// An ARGB value written little-endian gives the blue, green, red, alpha bytes the image holds.
						writer.Write(bitmap.GetPixel(x, y).ToArgb());
					}
				}
				writer.Write(new byte[maskSize]);
				writer.Flush();

				stream.Position = 0;
				return new Icon(stream);
			}
		}

		/// <summary>
		/// The icon the shell shows for the file (an assembly's own icon), small or large; null when the
		/// shell has none.
		/// </summary>
		public static Icon GetAssemblyFileIcon(string fileName, bool largeIcon)
		{
			var info = new SHFILEINFO();
			var flags = SHGFI_ICON | (largeIcon ? SHGFI_LARGEICON : SHGFI_SMALLICON);
			if (SHGetFileInfo(fileName, 0, ref info, (uint)Marshal.SizeOf(info), flags) == IntPtr.Zero || info.hIcon == IntPtr.Zero)
			{
				return null;
			}

			// The shell's handle is copied into a managed icon and then released.
			using (var shellIcon = Icon.FromHandle(info.hIcon))
			{
				var icon = (Icon)shellIcon.Clone();
				DestroyIcon(info.hIcon);
				return icon;
			}
		}

		/// <summary>
		/// The icon the shell shows for files of the file's type (the file need not exist), small or large, with the
		/// shortcut overlay when asked; null when the shell has none.
		/// </summary>
		public static Icon GetIcon(string fileName, bool smallIcon, bool linkOverlay)
		{
			var info = new SHFILEINFO();
			var flags = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | (smallIcon ? SHGFI_SMALLICON : SHGFI_LARGEICON) | (linkOverlay ? SHGFI_LINKOVERLAY : 0);
			if (SHGetFileInfo(fileName, FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info), flags) == IntPtr.Zero || info.hIcon == IntPtr.Zero)
			{
				return null;
			}

			using (var shellIcon = Icon.FromHandle(info.hIcon))
			{
				var icon = (Icon)shellIcon.Clone();
				DestroyIcon(info.hIcon);
				return icon;
			}
		}

		private const uint FILE_ATTRIBUTE_NORMAL = 0x80;
		private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
		private const uint SHGFI_LINKOVERLAY = 0x8000;
		private const uint SHGFI_ICON = 0x100;
		private const uint SHGFI_LARGEICON = 0x0;
		private const uint SHGFI_SMALLICON = 0x1;

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		}

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

		[DllImport("user32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);
	}
}
