/*
 * Code-behind for the resource info list that caches its view model on Loaded and navigates to a
 * resource when Space or Return is pressed on its card.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.AppStoreIntegration.Controls;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.ViewModel;

namespace Garletor.AppStoreIntegration.View
{
	public partial class ResourceInfoView
	{
		private ResourceInfoViewModel _dataContext;

		public ResourceInfoView()
		{
			InitializeComponent();
		}

		private void ItemsControl_PreviewKeyDown(object sender, KeyEventArgs e)
		{
		}

		private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
		}

		private void Border_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// The card's ResourceInfoItem is passed to NavigateToResourceCommand; the key is not
			// marked handled, so it keeps routing.
			if (e.Key is Key.Space or Key.Return)
			{
				var border = sender as AccessibleBorder;
				var info = border.DataContext as ResourceInfoItem;
				_dataContext.NavigateToResourceCommand.Execute(info);
			}
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			_dataContext = DataContext as ResourceInfoViewModel;
		}
	}
}
