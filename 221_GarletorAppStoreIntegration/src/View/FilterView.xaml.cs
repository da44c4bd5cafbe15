/*
 * Keeps keyboard focus inside the filter bar when the focused clear-filters button becomes hidden,
 * by moving focus to a visible filter control.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EnhancedComboBox;

namespace Garletor.AppStoreIntegration.View
{
	public partial class FilterView
	{
		/// <summary>
		/// Stays false until Loaded, so visibility changes during initial layout are ignored.
		/// </summary>
		private bool _loaded;

		public FilterView()
		{
			InitializeComponent();
		}

		private void ClearFiltersBttn_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var targetBttn = sender as Button;
			if (_loaded && (bool)e.OldValue == true && (bool)e.NewValue == false && targetBttn?.IsFocused == true)
			{
				FindLastVisibleFilter().Focus();
			}
		}

		private UIElement FindLastVisibleFilter()
		{
			// Returns the first visible child of MainWrapPanel that is not a Button, in panel
			// order.
			var lastFilter = MainWrapPanel.Children.OfType<UIElement>()
				.Where(child => child.IsVisible && child is not Button)
				.FirstOrDefault();

			return lastFilter;
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			_loaded = true;
		}
	}
}
