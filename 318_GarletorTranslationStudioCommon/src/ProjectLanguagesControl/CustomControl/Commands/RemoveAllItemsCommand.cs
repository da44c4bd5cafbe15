/*
 * Removes the view model's selected items and is enabled only while at least one item is selected.
 * The constructor subscribes to the model's PropertyChanged event, and a change to the selection
 * info text is the signal to raise CanExecuteChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.ViewModel;

namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Commands
{
	public class RemoveAllItemsCommand : ICommand
	{
		private readonly CustomLanguagesViewModel _model;

		public RemoveAllItemsCommand(CustomLanguagesViewModel model)
		{
			_model = model;
			_model.PropertyChanged += _model_PropertyChanged;
		}

		public bool CanExecute(object parameter)
		{
			return _model.SelectedItems.Count > 0;
		}

		public void Execute(object parameter)
		{
			_model.RemoveAllSelected();
		}

		public event EventHandler CanExecuteChanged;
		public void RaiseCanExecuteChanged()
		{
			CanExecuteChanged.Raise(this);
		}

		private void _model_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only this property name triggers a re-query. If the selection changes without this
			// notification, the command's enabled state stays stale.
			if (e.PropertyName == "SelectedItemsInformationText")
				RaiseCanExecuteChanged();
		}
	}
}
