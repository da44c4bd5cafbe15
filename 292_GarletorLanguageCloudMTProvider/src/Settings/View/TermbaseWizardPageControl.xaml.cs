/*
 * Backs the termbase page of the settings wizard. Navigation is always allowed, Help shows context
 * help through the view model in DataContext, and Finish and Cancel do nothing.
 */
using System.Windows;
using System.Windows.Controls;
using Garletor.LanguageCloud.MTProvider.Settings.ViewModel;
using Xceed.Wpf.Toolkit;

namespace Garletor.LanguageCloud.MTProvider.Settings.View
{
	/// <summary>
	/// Interaction logic for TermbaseWizardPageControl.xaml
	/// </summary>
	public partial class TermbaseWizardPageControl : UserControl, IWizardPageControl
	{
		public TermbaseWizardPageControl()
		{
			InitializeComponent();
		}

		public SettingsWizardViewModel ViewModel
		{
			get { return (SettingsWizardViewModel) DataContext; }
		}

		public bool Next()
		{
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

		private void SwitchAccountHyperlink_Click(object sender, RoutedEventArgs e)
		{
			// After a successful account switch, the wizard goes back to its first page before the
			// view model is refreshed.
			if (ViewModel.SwitchAccount())
			{
				SwitchToLanguagePairWizardPage();
				ViewModel.Refresh();
			}
		}

		private void SwitchToLanguagePairWizardPage()
		{
			// Walks up from this control to its WizardPage and then to the Wizard, and leaves the
			// page unchanged if either parent is missing.
			var parent = Parent as WizardPage;
			if (parent == null)
			{
				return;
			}

			var wizard = parent.Parent as Wizard;
			if (wizard == null)
			{
				return;
			}

			wizard.CurrentPage = (WizardPage)wizard.Items[0];
		}
	}
}
