using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Converters
{
	/// <summary>
	/// Depending on the properties set, it can be used as follow:
	/// Any bool to visible/hidden
	/// Any bool to visible/collapsed
	/// Revert the above mentioned operations
	/// </summary>
	internal class BoolToVisibleOrHiddenConverter : IValueConverter
	{
		public bool Collapse { get; set; }

		public bool Reverse { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Visible when the value differs from Reverse: true with Reverse=false, or false with
			// Reverse=true; a non-bool value throws.
			if ((bool)value != Reverse)
			{
				return Visibility.Visible;
			}

			// The not-visible state is Hidden, keeping layout space, unless Collapse asks for
			// Collapsed.
			if (!Collapse)
			{
				return Visibility.Hidden;
			}

			return Visibility.Collapsed;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Hidden and Collapsed both map back to the not-visible bool.
			if ((Visibility)value == Visibility.Visible)
			{
				return !Reverse;
			}

			return Reverse;
		}
	}
}
