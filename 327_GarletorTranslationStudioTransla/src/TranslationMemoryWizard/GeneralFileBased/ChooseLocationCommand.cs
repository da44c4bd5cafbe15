/*
 * Command that opens a folder browser seeded with the view model's current location. When a
 * non-empty folder is chosen, it writes that folder back to the view model. It then runs an
 * optional callback whose boolean result is ignored.
 */
using Garletor.TranslationStudio.Common;
using System;
using System.Windows.Input;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard.GeneralFileBased
{
	internal class ChooseLocationCommand : ICommand
	{
		private readonly GeneralFileBasedViewModel _viewModel;
		private readonly Func<bool> _canExecute;
		private readonly Func<bool> _postExecute;

		public ChooseLocationCommand(GeneralFileBasedViewModel vm, Func<bool> canExecute, Func<bool> postExecute = null)
		{
			_viewModel = vm;
			_canExecute = canExecute;
			_postExecute = postExecute;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			// A null predicate makes the command always executable.
			return _canExecute == null || _canExecute();
		}

		public void Execute(object parameter)
		{
			ExecuteChooseLocation();

			_postExecute?.Invoke();
		}

		private void ExecuteChooseLocation()
		{
			var location = CommonPaths.ShowFolderSelectionDialog(_viewModel.Location, StringResources.GeneralTranslationMemoryPropertiesControl_SelectLocationDialog_Description);

			// Cancelling the dialog leaves the current location unchanged.
			if (string.IsNullOrEmpty(location))
			{
				return;
			}

			_viewModel.Location = location;
		}
	}
}
