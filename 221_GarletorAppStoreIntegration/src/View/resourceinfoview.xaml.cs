/*
 * Lets keyboard users open a resource: pressing Space or Return on a resource border passes its
 * ResourceInfoItem to the view model's navigation command, and that view model is cached on
 * Loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.AppStoreIntegration.Controls;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.ViewModel;

namespace Garletor.AppStoreIntegration.View
{
	public partial class ResourceInfoView : UserControl
	{
		ResourceInfoViewModel _dataContext;
		public ResourceInfoView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The key is not marked handled, so it still tunnels on to child elements after the
		/// command runs.
		/// </summary>
		private void Border_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Space || e.Key == Key.Return)
			{
				var accessibleBorder = sender as AccessibleBorder;
				var item = accessibleBorder.DataContext as ResourceInfoItem;
				_dataContext.NavigateToResourceCommand.Execute(item);
			}
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			_dataContext = this.DataContext as ResourceInfoViewModel;
		}
	}
}
