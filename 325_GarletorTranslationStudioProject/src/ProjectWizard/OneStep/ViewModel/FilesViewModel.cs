using System.Windows.Input;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.ViewModel
{
	/// <summary>
	/// The files part of the one-step wizard's page: the add files control's folders and files of the wizard's
	/// project, with the commands to add, remove, merge and drop files and to open the project's file type settings.
	/// </summary>
	public class FilesViewModel : AddFilesViewModelBase
	{
		private readonly IProjectFileDataController _projectFileDataController;
		private readonly IProjectWizardData _projectWizardData;

		public FilesViewModel(IProjectFileDataController projectFileDataController, IProjectFolderService projectFolderService,
			IEventAggregator eventAggregator, IProjectWizardData projectWizardData, IDispatcherService dispatcherService,
			IChangeFileTypeService changeFileTypeService, ICommand openFileTypeSettingsCommand, ICommand dragAndDropFileCommand,
			ICommand projectFolderSelectionCommand, ICommand windowLoadedCommand, ICommand addFilesCommand, ICommand addFolderCommand,
			ICommand createNewFolderCommand, ICommand removeFolderCommand, ICommand removeFilesCommand, ICommand changeFileUsageCommand,
			ICommand mergeFilesCommand)
			: base(eventAggregator, projectFolderService, dispatcherService, addFolderCommand, addFilesCommand, createNewFolderCommand,
				changeFileUsageCommand, projectFolderSelectionCommand, removeFilesCommand, removeFolderCommand, windowLoadedCommand,
				projectFileDataController, changeFileTypeService)
		{
			_projectFileDataController = projectFileDataController;
			_projectWizardData = projectWizardData;
			OpenFileTypeSettingsCommand = openFileTypeSettingsCommand;
			DragAndDropFileCommand = dragAndDropFileCommand;
			MergeFilesCommand = mergeFilesCommand;
		}

		public ICommand OpenFileTypeSettingsCommand { get; }

		public ICommand DragAndDropFileCommand { get; }

		public ICommand MergeFilesCommand { get; }

		/// <summary>
		/// Merging takes at least two files.
		/// </summary>
		public bool CanMergeFiles => SelectedProjectFiles?.Count > 1;

		/// <summary>
		/// The controller that holds the files of the wizard's project.
		/// </summary>
		public IProjectFileDataController FileDataController => _projectFileDataController;

		/// <summary>
		/// Works on the project the wizard made anew (from another template), keeping the files added so far.
		/// </summary>
		public void ChangeProject()
		{
			var backup = _projectFileDataController.BackupProjectFiles();
			_projectFileDataController.ChangeProject(_projectWizardData.Project);
			_projectFileDataController.RestoreBackedUpFiles(backup);
		}

		public override void OnProjectFilesChanged(ProjectFilesChangedEvent projectFilesChanged)
		{
			_dispatcherService.Invoke(() =>
			{
				RefreshProjectFiles();
				RaisePropertyChanged(nameof(CanMergeFiles));
			});
		}

		public override void RaisePropertyChangedEvents()
		{
			base.RaisePropertyChangedEvents();
			RaisePropertyChanged(nameof(CanMergeFiles));
		}
	}
}
