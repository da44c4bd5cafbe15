/*
 * WPF control for API-key login that re-raises two button events for outside listeners: a click
 * asking to return to name-and-password login, and changes to the login button's enabled state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace Garletor.LCStudioIntegration.Common.Account.View
{
	/// <summary>
	/// Interaction logic for ApikeyLoginControl.xaml
	/// </summary>
	public partial class ApikeyLoginControl: UserControl
	{
		public ApikeyLoginControl()
		{
			InitializeComponent();
		}

		public event EventHandler<RoutedEventArgs> BackToNamePasswordLoginButtonClick;

		private void ButtonBackToNamePasswordLogin_Click(object sender, RoutedEventArgs e)
		{
			// Copying the event to a local before the null check keeps a listener removed in
			// between from causing a null call.
			var backToNamePasswordLoginButtonClick = BackToNamePasswordLoginButtonClick;
			if (backToNamePasswordLoginButtonClick != null)
			{
				backToNamePasswordLoginButtonClick(sender, e);
			}
		}

		public event EventHandler<EventArgs> ButtonLoginIsEnabledChanged;

		private void ButtonLogin_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var buttonLoginIsEnabledChanged = ButtonLoginIsEnabledChanged;
			if (buttonLoginIsEnabledChanged != null)
			{
				// The old and new values are dropped, so listeners must read IsEnabled from the
				// sender.
				buttonLoginIsEnabledChanged(sender, EventArgs.Empty);
			}
		}
	}
}
