using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View
{
	public class LoginDialogResult
	{
		public Uri Server { get; internal set; }

		public UserCredentials UserCredentials { get; internal set; }

		public bool RememberCredential { get; internal set; }

		/// <summary>
		/// Copied from the window's DialogResult, which stays null when the window is closed
		/// without setting it.
		/// </summary>
		public bool? DialogResult { get; internal set; }
	}

	public class MultiBoolToVisibilityConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values == null)
			{
				return Visibility.Collapsed;
			}

			// Visible only when every bound value is a boolean true. A false, null or non-bool
			// value collapses it, and an empty array yields Visible.
			var visible = values.All(
				v => v is bool b && b);

			return visible ? Visibility.Visible : Visibility.Collapsed;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
