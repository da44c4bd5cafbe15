/*
 * Main window code-behind that, on load, cycles through every tab and picks the starting view,
 * turns Ctrl plus mouse wheel into zoom steps, and disposes the view model when the window closes.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Garletor.AppStoreIntegration.ViewModel;

namespace Garletor.AppStoreIntegration.View
{
	public partial class MainView
	{
		private MainViewModel _dataContext;

		public MainView()
		{
			InitializeComponent();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			_dataContext = DataContext as MainViewModel;

            // Selecting each tab from last to first, with a layout pass after each, lays out every
            // tab's content once and ends with the first tab selected.
            for (var i = MainTabControl.Items.Count - 1; i >= 0; i--)
            {
                MainTabControl.SelectedIndex = i;
                MainTabControl.UpdateLayout();
            }

            // Starts on the installed list when any plugin is installed, otherwise on the store.
            var viewType = _dataContext.InstalledViewModel.InstalledPlugins.Any()
				? ViewType.InstalledPlugins
				: ViewType.DALDAVELAppStore;
			_dataContext.SwitchViewCommand.Execute(viewType);
		}

		private void Window_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			if (e.Delta is 0 || Keyboard.Modifiers != ModifierKeys.Control)
			{
				return;
			}

			switch (e.Delta)
			{
				case > 0:
				{
					// Each wheel event changes zoom by a fixed 0.05 whatever the delta size, so
					// three separate notches up add 0.15.
					_dataContext.ApplyZoomValueCommand.Execute(0.05f);
					break;
				}
				case < 0:
				{
					_dataContext.ApplyZoomValueCommand.Execute(-0.05f);
					break;
				}
			}

			e.Handled = true;
		}

		private void Window_Closing(object sender, CancelEventArgs e)
		{
			_dataContext.Dispose();
		}
	}
}
