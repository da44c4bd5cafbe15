/*
 * Hosts the filter-expression editor. It takes the view model from the "viewModel" XAML resource,
 * links it back to this window and makes the border draggable. It then hands the action and
 * expression to Configure.
 */
using System.Windows;
using Garletor.Utilities.TWindow.ViewModels;

namespace Garletor.Utilities.TWindow.Views
{
	public partial class FilterExpressionWindow : Window
	{
		FilterExpressionViewModel viewModel;
		
		public FilterExpressionWindow(Garletor.Utilities.TWindow.ViewModels.FilterAction action, Garletor.LanguagePlatform.TranslationMemory.FilterExpression expression)
		{
			this.InitializeComponent();
			this.viewModel = this.Resources["viewModel"] as FilterExpressionViewModel;
			viewModel.Window = this;
			InitializeDragging();
			viewModel.Configure(action, expression);
			// AlwaysOnTop is read once here, when the window is built.
			Topmost = DataProvider.Instance.AlwaysOnTop;
		}
		
		void InitializeDragging()
		{
			dragBorder.MouseLeftButtonDown += delegate
			{
				DragMove();
			};
		}
	}
}
