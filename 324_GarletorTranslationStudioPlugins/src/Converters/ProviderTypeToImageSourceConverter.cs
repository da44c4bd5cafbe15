/*
 * Maps a WorldServerProviderType (memory, memory group or machine translation) to a WPF
 * BitmapImage of its icon. Each case saves the matching System.Drawing resource image into a
 * memory stream and rewinds it. The stream is then handed to the BitmapImage as StreamSource
 * before EndInit triggers decoding. A null value passes through as null.
 */
using System;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.Api;

namespace Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.UI.Converters
{
	[ValueConversion(typeof(WorldServerProviderType), typeof(System.Windows.Media.ImageSource))]
	public class ProviderTypeToImageSourceConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value == null)
			{
				return null;
			}

			var image = new BitmapImage();
			image.BeginInit();
			var imageStream = new MemoryStream();
			switch ((WorldServerProviderType)value)
			{
				case WorldServerProviderType.Memory:
					{
						// Save is called without a format argument, unlike in the
						// connection-status converter, so the stream holds whatever format the
						// resource image saves in by default.
						Resources.Resources.TranslationMemory.Save(imageStream);
						imageStream.Position = 0;
						image.StreamSource = imageStream;
						break;
					}
				case WorldServerProviderType.MemoryGroup:
					{
						Resources.Resources.TranslationMemoriesGroup.Save(imageStream);
						imageStream.Position = 0;
						image.StreamSource = imageStream;
						break;
					}
				case WorldServerProviderType.MachineTranslation:
					{
						Resources.Resources.MachineTranslation.Save(imageStream);
						imageStream.Position = 0;
						image.StreamSource = imageStream;
						break;
					}
			}

			// As in the status converter, a value outside the three cases reaches EndInit with no
			// source set.
			image.EndInit();
			return image;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
