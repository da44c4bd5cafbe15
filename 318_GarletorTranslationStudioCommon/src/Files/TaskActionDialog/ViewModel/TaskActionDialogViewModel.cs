/*
 * View model for the task action dialog. It holds the message, the preview flag and the chosen
 * action; choosing an action through TaskActionSelectionCommand stores it and closes the dialog
 * through the supplied close command.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.Common.Files.TaskActionDialog.ViewModel
{
    public class TaskActionDialogViewModel : ViewModelBase
    {
        public TaskAction SelectedAction { get; set; }

        public string DialogMessage
        {
            get => Get(() => DialogMessage);
            set => Set(() => DialogMessage, value);
        }

        public bool PreviewIsAvailable { get; set; }

        public ICommand TaskActionSelectionCommand { get; }

        public ICommand CloseCommand { get; }

    #region "Constructors"
    
        public TaskActionDialogViewModel(ICommand closeCommand)
		{
            DialogMessage = string.Empty;
            PreviewIsAvailable = false;
            TaskActionSelectionCommand = new DelegateCommand<object>(Execute_TaskActionSelectionCommand);
            CloseCommand = closeCommand;
		}

  #endregion

  #region "Event Handlers"

        /// <summary>
        /// Handles task action selection click
        /// </summary>
		private void Execute_TaskActionSelectionCommand(object parameter)
		{
            // Direct cast, so the command parameter must be a TaskAction; the choice is stored
            // before CloseCommand runs so it can be read after the dialog closes.
            var action = (TaskAction)parameter;
            SelectedAction = action;
            CloseCommand.Execute(true);
		}

    #endregion
	}

}
