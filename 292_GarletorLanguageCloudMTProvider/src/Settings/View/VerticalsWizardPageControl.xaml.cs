/*
 * Backs the verticals page of the settings wizard, using the view model from DataContext. Going
 * back is always allowed, and a successful account switch refreshes the view model without
 * changing page.
 */
using System.Windows;
using System.Windows.Controls;
using Garletor.LanguageCloud.MTProvider.Settings.ViewModel;

namespace Garletor.LanguageCloud.MTProvider.Settings.View
{
	/// <summary>
	/// Interaction logic for VerticalsWizardPageControl.xaml
	/// </summary>
	public partial class VerticalsWizardPageControl : UserControl, IWizardPageControl
	{
		public VerticalsWizardPageControl()
		{
			InitializeComponent();
		}

		public SettingsWizardViewModel ViewModel
		{
			get { return (SettingsWizardViewModel) DataContext; }
		}

		public bool Next()
		{
			// Moving forward is refused, with an information message, until language pairs are
			// selected.
			if (!ViewModel.HasSelectedLanguagePairs)
			{
				MessageBox.Show(StringResources.SettingsWizard_NoSelectedLanguagePairs,
						StringResources.SettingsWizard_SelectEngines_Title,
						MessageBoxButton.OK, MessageBoxImage.Asterisk
					);
				return false;
			}

			return true;
		}

		public bool Previous()
		{
			return true;
		}

		public void Help()
		{
			ViewModel.ShowContextHelp();
		}

		public void Finish()
		{
		}

		public void Cancel()
		{
		}

		/// <summary>
		/// Each checkbox click asks the view model to check again whether the wizard can finish.
		/// </summary>
		private void SelectedCheckBox_Click(object sender, RoutedEventArgs e)
		{
			ViewModel.UpdateCanFinish();
		}

		private void SwitchAccountHyperlink_Click(object sender, RoutedEventArgs e)
		{
			if (ViewModel.SwitchAccount())
			{
				ViewModel.Refresh();
			}
		}
	}
}
