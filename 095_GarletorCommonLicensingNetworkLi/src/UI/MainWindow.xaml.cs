/*
 * Code-behind for the main window that asks its view model to fill the license grid once the
 * window has loaded.
 */
using Microsoft.Extensions.Logging;
using Garletor.Common.Licensing.NetworkLicenseServer.Logger;
using System.Windows;

namespace Garletor.Common.Licensing.NetworkLicenseServer.UI
{
	public partial class MainWindow
	{
		private readonly ILogger<MainWindow> _log;
		public MainWindow()
		{
			InitializeComponent();
			_log = LogProvider.GetLogger<MainWindow>();
		}

		private void OnWindowLoaded(object sender, RoutedEventArgs e)
		{
			// App sets DataContext before Show, so this check normally passes; otherwise an error
			// is logged and the grid stays empty.
			if (DataContext is MainWindowViewModel mainWindowViewModel)
			{
				mainWindowViewModel.PopulateGrid();
			}
			else
			{
				_log.LogError("Failed to retrieve MainWindow ViewModel");
			}
		}
	}
}
