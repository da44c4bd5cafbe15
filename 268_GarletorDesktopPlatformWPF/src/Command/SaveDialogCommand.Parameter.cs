using System.Windows;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.Desktop.Platform.WPF.Command
{
	public partial class SaveDialogCommand<TViewModel> where TViewModel : ValidationViewModelBase
	{
		/// <summary>
		/// The parameter is the dialog window, whose DataContext is the view model saved.
		/// </summary>
		private static bool TryConvertParameter(object parameter, out Window window, out TViewModel viewModel)
		{
			window = parameter as Window;
			viewModel = window?.DataContext as TViewModel;
			return viewModel != null;
		}
	}
}
