/*
 * Re-raises two login-button events from this control's XAML to outside listeners: clicks on the
 * API-key login button, and changes to the login button's enabled state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Garletor.LCStudioIntegration.Common.Account.View
{
    public partial class NamePasswordLoginControl
    {
        public NamePasswordLoginControl()
        {
            InitializeComponent();
        }

        private void ButtonApiKeyLogin_Click(object sender, RoutedEventArgs e)
        {
            ApiKeyLoginButtonClick?.Invoke(sender, e);
        }

        public event EventHandler<RoutedEventArgs> ApiKeyLoginButtonClick;

        public event EventHandler<EventArgs> ButtonLoginIsEnabledChanged;

        private void ButtonLogin_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The dependency-property details are dropped in favour of EventArgs.Empty, so
            // subscribers must read IsEnabled from the sender themselves.
            ButtonLoginIsEnabledChanged?.Invoke(sender, EventArgs.Empty);
        }
    }
}
