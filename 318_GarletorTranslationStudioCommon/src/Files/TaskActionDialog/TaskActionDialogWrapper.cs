using Garletor.TranslationStudio.Common.Files.TaskActionDialog.ViewModel;
using Garletor.TranslationStudio.Common.Files.TaskActionDialog.View;

namespace Garletor.TranslationStudio.Common.Files.TaskActionDialog
{
	/// <summary>
	/// Builds a new view and view model on each call; SelectedAction reads the last dialog shown
	/// and fails if none has been shown.
	/// </summary>
	public class TaskActionDialogWrapper : ITaskActionDialogWrapper
	{
		private TaskActionDialogViewModel _dialogModel;
		// Held as object: a field of the WPF window's type keeps the wrapper (and the open file executer factory that
		// makes it) from loading where WPF is not there (Mono); the window is made only when the dialog is shown.
		private object _taskActionPrompt;

		public TaskAction SelectedAction
		{
			get { return _dialogModel.SelectedAction; }
		}

		public void ShowDialog(string filename, bool isPreviewEnabled)
		{
			var taskActionPrompt = new TaskActionDialogView();
			_taskActionPrompt = taskActionPrompt;
			_dialogModel = new TaskActionDialogViewModel(new Platform.UI.Command.WindowCloseCommand(taskActionPrompt));
			taskActionPrompt.DataContext = this._dialogModel;

			_dialogModel.DialogMessage = string.IsNullOrEmpty(filename) ? StringResources.TaskActionDialogMessage :
				string.Format(StringResources.TaskActionDialogMessage_SpecifficFile, filename);

			// The caller passes true only for a single file, so preview is offered just then.
			_dialogModel.PreviewIsAvailable = isPreviewEnabled;
			taskActionPrompt.ShowDialog();
		}
	}
}
