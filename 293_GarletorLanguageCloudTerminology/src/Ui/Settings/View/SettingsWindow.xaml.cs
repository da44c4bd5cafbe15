using System.Windows;
using Garletor.LanguageCloud.TerminologyProvider.Ui.Settings.ViewModel;

namespace Garletor.LanguageCloud.TerminologyProvider.Ui.Settings.View
{
	/// <summary>
	/// The provider's settings dialog over its view model: OK keeps the settings when the view model can
	/// save them.
	/// </summary>
	public partial class SettingsWindow : Window
	{
		private readonly SettingsViewModel _viewModel;

		public SettingsWindow(SettingsViewModel viewModel)
		{
			InitializeComponent();
			_viewModel = viewModel;
			DataContext = viewModel;
		}

		private void OnOkClick(object sender, RoutedEventArgs e)
		{
			if (_viewModel.Save())
			{
				DialogResult = true;
			}
		}

		private void OnHelpClick(object sender, RoutedEventArgs e)
		{
			_viewModel.ShowHelp();
		}
	}
}
