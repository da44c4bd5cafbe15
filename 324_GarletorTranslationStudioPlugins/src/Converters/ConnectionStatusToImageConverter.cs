/*
 * Maps a WorldServerConnectionStatus to a WPF BitmapImage built from the matching System.Drawing
 * bitmap in the plugin resources. The bitmap is written as PNG into a memory stream. Between
 * BeginInit and EndInit that stream becomes the image's StreamSource, so WPF decodes it when
 * initialization ends. A null value passes through as null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.IO;
using Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.Api;

namespace Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.UI.Converters
{
	[ValueConversion(typeof(WorldServerConnectionStatus), typeof(System.Windows.Media.ImageSource))]
	public class ConnectionStatusToImageConverter : IValueConverter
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
			switch ((WorldServerConnectionStatus)value)
			{
				case WorldServerConnectionStatus.Connected:
					Resources.Resources.ServerStatus_Connected.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
					// Save leaves the stream positioned at its end, so rewinding lets the decoder
					// read the PNG from its first byte.
					imageStream.Position = 0;
					image.StreamSource = imageStream;
					break;
				case WorldServerConnectionStatus.FailedToConnect:
					Resources.Resources.ServerStatus_FailedToConnect.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
					imageStream.Position = 0;
					image.StreamSource = imageStream;
					break;
				case WorldServerConnectionStatus.NotConnected:
					Resources.Resources.ServerStatus_NotConnected.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
					imageStream.Position = 0;
					image.StreamSource = imageStream;
					break;
			}			

			// A status outside the three cases leaves no source set here, and BitmapImage then
			// rejects EndInit with an exception.
			image.EndInit();
			return image;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
