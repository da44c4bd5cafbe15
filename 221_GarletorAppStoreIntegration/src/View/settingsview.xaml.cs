/*
 * Makes focusing a listing radio button select that listing, by copying the button's
 * CommandParameter string into the view model's SelectedListing.
 */
using System.Windows;
using System.Windows.Controls;
using Garletor.AppStoreIntegration.ViewModel;

namespace Garletor.AppStoreIntegration.View
{
	public partial class SettingsView : UserControl
	{
		SettingsViewModel _dataContext;
		public SettingsView()
		{
			InitializeComponent();
		}

		private void ListingRadioButton_GotFocus(object sender, RoutedEventArgs e)
		{
			var value = GetRadioButtonFocusedValue(sender, e);
			if (!string.IsNullOrEmpty(value))
			{
				_dataContext.SelectedListing = value;
			}
		}

		/// <summary>
		/// On the first call the view model is only cached, and the call returns empty after
		/// marking the event handled, so that first focus selects nothing. Later calls return the
		/// CommandParameter, which is null if it is not a string, and the caller skips null or
		/// empty values.
		/// </summary>
		private string GetRadioButtonFocusedValue(object sender, RoutedEventArgs e)
		{
			if (_dataContext == null)
			{
				if (!(this.DataContext is SettingsViewModel dataContext))
				{
					return string.Empty;
				}
				_dataContext = dataContext;
				e.Handled = true;
				return string.Empty;
			}

			var radioButton = sender as RadioButton;
			var value = radioButton.CommandParameter as string;

			return value;
		}
	}
}
