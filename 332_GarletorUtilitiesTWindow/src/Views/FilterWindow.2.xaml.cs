/*
 * Hosts the filter editor. It wires the "viewModel" resource to this window, makes the border
 * draggable and configures the view model with the action and filter. Grid and text events are
 * passed on to the view model.
 */
using System.Windows;
using Garletor.Utilities.TWindow.ViewModels;

namespace Garletor.Utilities.TWindow.Views
{
	public partial class FilterWindow
	{
		FilterViewModel viewModel;
		
		public FilterWindow(Garletor.Utilities.TWindow.ViewModels.FilterAction action, Garletor.LanguagePlatform.TranslationMemory.Filter filter)
		{
			this.InitializeComponent();
			Topmost = DataProvider.Instance.AlwaysOnTop;
			this.viewModel = this.Resources["viewModel"] as FilterViewModel;
			viewModel.Window = this;
	        InitializeDragging();
			viewModel.Configure(action, filter);
		}
		
		void InitializeDragging()
		{
			dragBorder.MouseLeftButtonDown += delegate
			{
				DragMove();
			};
		}

		void DataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// Each change of row selection makes the view model refresh its condition.
			viewModel.UpdateCondition();
		}
		
		void TextBlock_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// A double-click runs the EditFilterExpression command with 0 as its parameter.
			viewModel.EditFilterExpression.Execute(0);
		}		
	}
}
