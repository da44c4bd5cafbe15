/*
 * Two-way converter that binds a checked state to a string. It yields true when the bound value
 * equals the converter parameter and sends the parameter back when checked.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Garletor.AppStoreIntegration.Converters
{
	public class StringToBoolConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Ordinal string comparison; when both the parameter and the value are null, the
			// result is true.
			return (string)parameter == (string) value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(bool)value)
			{
				return null; // https://stackoverflow.com/questions/763750/radiobutton-binding-to-an-enum
			}

			return parameter;
		}
	}
}
