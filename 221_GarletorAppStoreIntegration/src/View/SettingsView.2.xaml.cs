/*
 * When a listing radio button gets focus, this code-behind reads the button's string
 * CommandParameter and stores it as the SelectedListing of the settings view model. That view
 * model is taken from DataContext once and then kept in a field.
 */
using System.Windows.Controls;
using System.Windows;
using Garletor.AppStoreIntegration.ViewModel;

namespace Garletor.AppStoreIntegration.View
{
    public partial class SettingsView : UserControl
    {
        private SettingsViewModel _dataContext;

        public SettingsView()
        {
            InitializeComponent();
        }

        private void ListingRadioButton_GotFocus(object sender, RoutedEventArgs e)
        {
            var commandParameter = GetRadioButtonFocusedValue(sender, e);

            if (string.IsNullOrEmpty(commandParameter) == false)
            {
                _dataContext.SelectedListing = commandParameter;
            }
        }

        /// <summary>
        /// Returns the sender's CommandParameter as a string. On the call that first fills the
        /// view-model field it returns an empty string, which the caller ignores, and it marks the
        /// event handled if DataContext held a view model.
        /// </summary>
        private string GetRadioButtonFocusedValue(object sender, RoutedEventArgs e)
        {
            if (_dataContext == null)
            {
                _dataContext = DataContext as SettingsViewModel;

                if (_dataContext == null)
                {
                    return string.Empty;
                }

                e.Handled = true;
                return string.Empty;
            }

            var radioButton = sender as RadioButton;
            var commandParameter = radioButton.CommandParameter as string;
            return commandParameter;
        }
    }
}
