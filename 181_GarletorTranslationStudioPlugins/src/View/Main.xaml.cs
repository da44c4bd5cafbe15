/*
 * Code-behind for the forum window: it uses the given view model as its DataContext, clears the
 * DataGrid's selection whenever it changes, and asks the view model to load the forum list,
 * logging any failure.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Garletor.TranslationStudio.Plugins.CommunityInside.ViewModel;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.View
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow
	{
		private readonly ILogger<MainWindow> _logger;

		public MainWindow(MainWindowViewModel mainWindowViewModel, ILogger<MainWindow> logger)
		{
			InitializeComponent();
			DataContext = mainWindowViewModel;
			_logger = logger;
		}

		/// <summary>
		/// Clearing the selection on every change means no row ever stays selected in the grid.
		/// </summary>
		private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			((DataGrid)sender).UnselectAllCells();
		}

        /// <summary>
        /// As an async void event handler, any exception it let escape could not be observed by a
        /// caller, so the catch logs every failure here instead.
        /// </summary>
        private async void LoadList(object sender, RoutedEventArgs e)
        {
            try
            {
                // Does nothing when the DataContext is not a MainWindowViewModel.
                if (DataContext is MainWindowViewModel vm)
                {
                    // Because of ConfigureAwait(false), the code after the await, including the
                    // catch block, may run on a thread-pool thread.
                    await vm.LoadList().ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error loading list");
            }
        }
	}
}
