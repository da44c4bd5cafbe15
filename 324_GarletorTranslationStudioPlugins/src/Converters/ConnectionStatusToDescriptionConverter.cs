/*
 * Turns a bound WorldServerConnectionStatus into the localized message text from the plugin's
 * resource strings, for display through WPF bindings. A null value passes through as null.
 */
using System;
using System.Windows.Data;
using Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.UI.Resources;
using Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.Api;

namespace Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.UI.Converters
{
	[ValueConversion(typeof(WorldServerConnectionStatus), typeof(string))]
	internal class ConnectionStatusToDescriptionConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value == null)
			{
				return null;
			}
			// The cast expects the binding source to be this enum type.
			var status = (WorldServerConnectionStatus)value;
			// Starts empty so that a status outside the three handled cases shows as an empty
			// string rather than null.
			var description = string.Empty;
			switch (status)
			{
				case WorldServerConnectionStatus.Connected:
					description = Resources.Resources.ServerStatus_ConnectedMessage;
					break;
				case WorldServerConnectionStatus.FailedToConnect:
					description = Resources.Resources.ServerStatus_FailedToConnectMessage;
					break;
				case WorldServerConnectionStatus.NotConnected:
					description = Resources.Resources.ServerStatus_NotConnectedMessage;
					break;
			}

			return description;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
