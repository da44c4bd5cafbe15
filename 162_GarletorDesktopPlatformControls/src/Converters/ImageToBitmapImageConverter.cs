using System;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Garletor.Desktop.Platform.Controls.Converters
{
	/// <summary>
	/// A Windows Forms image as a WPF bitmap (frozen, so any thread may use it); anything else gives null.
	/// </summary>
	public class ImageToBitmapImageConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is System.Drawing.Image image))
			{
				return null;
			}

			using (var stream = new MemoryStream())
			{
				image.Save(stream, ImageFormat.Png);
				stream.Position = 0;
				var bitmap = new BitmapImage();
				bitmap.BeginInit();
				bitmap.CacheOption = BitmapCacheOption.OnLoad;
				bitmap.StreamSource = stream;
				bitmap.EndInit();
				bitmap.Freeze();
				return bitmap;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
