/*
 * Hosts the settings wizard window and passes each navigation event of the wizard to the page
 * currently shown, if that page's content implements IWizardPageControl. Next and Previous are
 * blocked when the page returns false; Cancel, Finish and Help only notify the page.
 */
using System.Windows;
using Garletor.LanguageCloud.MTProvider.Settings.ViewModel;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Core;
using MessageBox = System.Windows.MessageBox;

namespace Garletor.LanguageCloud.MTProvider.Settings.View
{
	/// <summary>
	/// Interaction logic for SettingsWizard.xaml
	/// </summary>
	public partial class SettingsWizard : Window
	{
		public SettingsWizard()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The view model lives in DataContext, and the getter's cast throws if DataContext holds
		/// some other type.
		/// </summary>
		public SettingsWizardViewModel ViewModel
		{
			set { DataContext = value; }
			get { return (SettingsWizardViewModel) DataContext; }
		}

		private void Wizard_Next(object sender, CancelRoutedEventArgs e)
		{
			var page = _wizard.CurrentPage.Content as IWizardPageControl;
			if (page != null)
			{
				// Setting e.Cancel keeps the wizard on the current page when the page refuses to
				// move on.
				e.Cancel = !page.Next();
			}
		}

		private void Wizard_Previous(object sender, CancelRoutedEventArgs e)
		{
			var page = _wizard.CurrentPage.Content as IWizardPageControl;
			if (page != null)
			{
				e.Cancel = !page.Previous();
			}
		}

		private void Wizard_Cancel(object sender, RoutedEventArgs e)
		{
			var page = _wizard.CurrentPage.Content as IWizardPageControl;
			if (page != null)
			{
				page.Cancel();
			}
		}

		private void Wizard_Finish(object sender, RoutedEventArgs e)
		{
			var page = _wizard.CurrentPage.Content as IWizardPageControl;
			if (page != null)
			{
				page.Finish();
			}
		}

		private void Wizard_Help(object sender, RoutedEventArgs e)
		{
			var page = _wizard.CurrentPage.Content as IWizardPageControl;
			if (page != null)
			{
				page.Help();
			}
		}
	}
}
