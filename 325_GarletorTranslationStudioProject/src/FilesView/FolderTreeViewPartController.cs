/*
 * Runs the Files View folder tree. The first call to GetControl builds the tree control and
 * subscribes it to event aggregator events, project changes, server sync completion and drag and
 * drop. After that, folder selections, language changes and search terms become published
 * file-list contents. The tree's FileData is rebuilt as a ProjectExplorerFileData for the current
 * project and a chosen language whenever the project, the language or a refresh request changes.
 * PublishFileListRefresh then reads that data for the selected folder, using the all-descendants
 * setting and the name filter. The selected target language is saved per project in the project's
 * "FilesView" settings group, and the all-descendants preference is saved in the user's settings.
 */
using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Extensions.Logging;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Events;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.Server;
using Garletor.TranslationStudio.ProjectManagement.Events;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	[ExcludeFromCodeCoverage]
	internal class FolderTreeViewPartController : IFolderTreeViewPartController
	{
		/// <summary>
		/// Button set passed to AskQuestion in SourceLanguageCheck; only an answer equal to
		/// SourceFileAnswer switches the view to the source language before files are added.
		/// </summary>
		private const Buttons SourceOrReferenceButtons = (Buttons)3072;
		private const Buttons SourceFileAnswer = (Buttons)2048;

		private readonly IStudioWindow _studioWindow;
		private readonly IEventAggregator _eventAggregator;
		private readonly IMessageService _messageService;
		/// <summary>
		/// User-level "FilesView" group, holding only the all-descendants preference; the selected
		/// language goes into the project's own "FilesView" group instead.
		/// </summary>
		private readonly Garletor.Core.Settings.ISettingsGroup _settings;
		private readonly IJobService _jobService;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IVisibleFilesProvider _visibleFilesProvider;
		private readonly IFileDialogOpener _fileDialogOpener;
		private readonly IFile _fileWrapper;
		private readonly IDirectory _directoryWrapper;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IStudioTelemetryRegistrationService _studioTelemetryRegistrationService;
		private readonly ILogger<FolderTreeViewPartController> _logger;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IServerProjectService _serverProjectService;
		private readonly IWizardBuilder _wizardBuilder;
		private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;

		/// <summary>
		/// Handed to the control only while GetControl builds it, so SetContextMenu has to be
		/// called before the first GetControl to take effect.
		/// </summary>
		private IContextMenu _contextMenu;
		private FolderTreeViewPartControl _control;
		/// <summary>
		/// True while UpdateLanguages runs, so combo changes and sync events don't start a nested
		/// refresh and WriteSelectedLanguage doesn't save the languages it sets along the way.
		/// </summary>
		private bool _isUpdatingLanguages;
		/// <summary>
		/// Name filter applied by PublishFileListRefresh; it starts with an empty term and is
		/// replaced whenever the search term changes.
		/// </summary>
		private IProjectFileFilter _filter;

		public FolderTreeViewPartController(IStudioWindow studioWindow, IEventAggregator eventAggregator, IUserSettingsService userSettingsService,
			IMessageService messageService, IJobService jobService, IExceptionHandlingService exceptionHandlingService,
			IVisibleFilesProvider visibleFilesProvider, IFileDialogOpener fileDialogOpener,
			IFile fileWrapper, IDirectory directoryWrapper, ILoggerFactory loggerFactory, IStudioTelemetryRegistrationService studioTelemetryRegistrationService,
			IProjectManagementService projectManagementService, IServerProjectService serverProjectService, IWizardBuilder wizardBuilder,
			IBatchProcessingWizardDataBuilder wizardDataBuilder)
		{
			_studioWindow = studioWindow;
			_eventAggregator = eventAggregator;
			_messageService = messageService;
			_settings = userSettingsService.UserSettings.GetSettingsGroup("FilesView");
			_jobService = jobService;
			_exceptionHandlingService = exceptionHandlingService;
			_visibleFilesProvider = visibleFilesProvider;
			_fileDialogOpener = fileDialogOpener;
			_fileWrapper = fileWrapper;
			_directoryWrapper = directoryWrapper;
			_loggerFactory = loggerFactory;
			_studioTelemetryRegistrationService = studioTelemetryRegistrationService;
			_logger = loggerFactory.CreateLogger<FolderTreeViewPartController>();
			_projectManagementService = projectManagementService;
			_serverProjectService = serverProjectService;
			_wizardBuilder = wizardBuilder;
			_wizardDataBuilder = wizardDataBuilder;
		}

		/// <summary>
		/// Becomes true once GetControl has built the control, and stays true because _control is
		/// never cleared.
		/// </summary>
		public bool IsInitialized => _control != null;

		public void SetContextMenu(IContextMenu contextMenu)
		{
			_contextMenu = contextMenu;
		}

		public IInternalUIControl GetControl()
		{
			// All subscriptions and the control are created only on the first call; later calls
			// return the same control without subscribing again.
			if (_control == null)
			{
				_eventAggregator.GetEvent<FileListVisibilityChangedEvent>().Subscribe(OnFileListVisibilityChanged);
				_eventAggregator.GetEvent<ChangeSelectedProjectLanguageEvent>().Subscribe(ChangeSelectedProjectLanguage);
				_eventAggregator.GetEvent<FileDataOperationEvent>().Subscribe(OnFileDataOperation);
				_eventAggregator.GetEvent<RefreshFilesViewServiceEvent>().Subscribe(OnFilesViewRefresh);
				_eventAggregator.GetEvent<CloudProjectRefreshedEvent>().Subscribe(OnRefreshLanguageCloudProject);
				_eventAggregator.GetEvent<FolderTreeRefreshFoldersEvent>().Subscribe(OnFolderTreeRefresh);
				_eventAggregator.GetEvent<UpdateSingleFileEvent>().Subscribe(OnUpdateFile);
				_eventAggregator.GetEvent<RemoveSelectedFilesEvent>().Subscribe(OnRemoveSelectedFiles);
				_eventAggregator.GetEvent<AddDroppedFilesEvent>().Subscribe(OnDropFiles);

				_filter = new ProjectFileNameFilter(string.Empty);

				_control = new FolderTreeViewPartControl();
				// Defaults to true when the user has no stored preference.
				var allDescendants = _settings.GetSetting("FolderTreeView_AllDescendants_Preference", true).Value;
				_control.SetFolderContextMenu(_contextMenu);

				_projectManagementService.CurrentProjectChanged += _projectManagementServiceService_CurrentProjectChanged;
				// The saved language is looked up among the current project's target languages;
				// when no match exists the first target language is used (none without a current
				// project), which requires at least one target language.
				var previousSelectedTargetLanguage = ReadPreviousSelectedLanguage();		
				var targetLanguage = previousSelectedTargetLanguage ?? _projectManagementService.CurrentProject?.TargetLanguages.First();
				
				// Builds the first FileData from the saved or first target language; no folder is
				// selected yet, so the empty path goes to GetFolder. With no current project it
				// returns early and FileData stays unset.
				Reset();

				_control.SetShowAllDescendantsChecked(allDescendants);
				_control.FolderTreeControl.AfterSelect += FolderTreeControl_AfterSelect;
				_control.AllDescendantsChanged += _control_AllDescendantsChanged;
				_control.ProjectLanguagesComboBox.Project = _projectManagementService.CurrentProject;
				// The SelectedValueChanged handler is attached only further down, so setting the
				// language here does not trigger OnFilesViewRefresh.
				_control.ProjectLanguagesComboBox.SelectedLanguage = targetLanguage;

				_control.FolderTreeControl.AllowDrop = true;
				_control.FolderTreeControl.DragEnter += _folderTreeControl_DragEnter;
				_control.FolderTreeControl.DragDrop += _folderTreeControl_DragDrop;
				_control.FolderTreeControl.DragOver += _folderTreeControl_DragOver;
				_control.FolderTreeControl.KeyUp += _folderTreeControl_KeyPressed;
				_control.ProjectLanguagesComboBox.SelectedValueChanged += ProjectLanguagesComboBox_SelectedValueChanged;
				_control.SearchTermChanged += _control_SearchTermChanged;

				// Gives the visible files provider RemoveFiles as the callback it uses to delete
				// files.
				_visibleFilesProvider.Initialize(RemoveFiles);

				// Announces the initial language, which is null when there is no current project.
				_eventAggregator.Publish(new FileListSelectedLanguageChangedEvent(targetLanguage));
				// Sync completion may be raised off the UI thread;
				// CommuteServerManager_SyncComplete marshals itself back.
				_serverProjectService.CommuteServerManager.SyncComplete += CommuteServerManager_SyncComplete;
			}

			return _control;
		}

		/// <summary>
		/// Returns false only when an exception was handled; an empty array skips the prompt, and a
		/// cancelled prompt still returns true. After a confirmed removal it republishes the list
		/// and the file count.
		/// </summary>
		private bool RemoveFiles(IProjectFile[] files)
		{
			try
			{
				var fileData = _control.FolderTreeControl.FileData as ProjectFileData;
				if (files.Any() && _messageService.ShowOkCancelWarning(StringResources.MessageConfirmRemoveFiles_PermanentDelete) == Buttons.Ok)
				{
					var project = fileData.Project;
					project.ExecuteOperation("RemoveFilesFromProjectOperation", new object[] { files.ToList(), fileData });
					PublishFileListRefresh(FileListScheduledView.None);

					_eventAggregator.Publish(new FilesCountChangedEvent(project.Guid));
				}
			}
			catch (Exception ex)
			{
				_exceptionHandlingService.HandleException(ex);
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Rebuilds the data from the saved language and reselects the folder with the same path,
		/// then republishes the list.
		/// </summary>
		private void OnRefreshLanguageCloudProject(CloudProjectRefreshedEvent e)
		{
			Reset();
			PublishFileListRefresh(FileListScheduledView.None);
		}

		/// <summary>
		/// Same flow as a drop onto the tree, but with paths taken from the event; it adds to the
		/// currently selected folder and clears the status bar.
		/// </summary>
		private void OnDropFiles(AddDroppedFilesEvent dropEvent)
		{
			var fileData = (ProjectFileData)_control.FolderTreeControl.FileData;

			SourceLanguageCheck(fileData);

			AddFiles(_control.FolderTreeControl.SelectedFolder, dropEvent.Paths);

			_studioWindow.StatusMessage = string.Empty;

			PublishFileListRefresh(FileListScheduledView.None);

			_eventAggregator.Publish(new FilesCountChangedEvent(fileData.Project.Guid));
		}

		private void OnRemoveSelectedFiles(RemoveSelectedFilesEvent filesEvent)
		{
			RemoveFiles(filesEvent.Files);
		}

		private void OnUpdateFile(UpdateSingleFileEvent fileEvent)
		{
			// Does nothing unless the tree holds ProjectFileData, and publishes no list refresh
			// afterwards.
			if (_control.FolderTreeControl.FileData is ProjectFileData fileData)
			{
				fileData.Project.ExecuteOperation("UpdateFilesOperation", new object[]
				{
					fileData,
					_studioWindow.NativeWindow,
					_control.FolderTreeControl.SelectedFolder,
					fileEvent.File
				});
			}
		}

		private void OnFolderTreeRefresh(FolderTreeRefreshFoldersEvent folderRefreshEvent)
		{
			// Refreshes the existing data in place, without rebuilding it or publishing the file
			// list.
			_control.FolderTreeControl.FileData.Refresh();
		}

		/// <summary>
		/// Refresh all the data within Files View
		/// Resets the FileData containing the files in order to give a proper refresh. 
		/// </summary>
		private void OnFilesViewRefresh(RefreshFilesViewServiceEvent unused)
		{
			// The language is read and saved before UpdateLanguages runs, and the new FileData
			// uses this captured value. The folder selected before the rebuild is then assigned
			// back to the tree.
			var newLanguage = _control.ProjectLanguagesComboBox.SelectedLanguage;
			WriteSelectedLanguage(newLanguage.IsoAbbreviation);
			var parentFolder = _control.FolderTreeControl.SelectedFolder;
			UpdateLanguages();
			var fileData = new ProjectExplorerFileData(_projectManagementService.CurrentProject, newLanguage,
				new AutomaticTasksSeparator(), _fileWrapper, _directoryWrapper, _loggerFactory.CreateLogger<ProjectExplorerFileData>(), _studioTelemetryRegistrationService);
			_control.FolderTreeControl.FileData = fileData;
			_control.FolderTreeControl.SelectedFolder = parentFolder;
			PublishFileListRefresh(FileListScheduledView.None);
		}

		private void OnFileDataOperation(FileDataOperationEvent fileDataEvent)
		{
			// Operations not listed here are ignored.
			switch (fileDataEvent.Operation)
			{
				case FileDataOperation.QuickAddFiles:
					QuickAddFiles();
					break;
				case FileDataOperation.AddFilesAndRunBatchTasks:
					AddFilesAndRunBatchTasks();
					break;
				case FileDataOperation.AddReferenceFiles:
					AddReferenceFiles();
					break;
				case FileDataOperation.AddNewFolder:
					AddNewFolder();
					break;
				case FileDataOperation.AddExistingFolder:
					AddExistingFolder();
					break;
				case FileDataOperation.RemoveSelectedFolder:
					RemoveSelectedFolder();
					break;
			}
		}

		private void OnFileListVisibilityChanged(FileListVisibilityChangedEvent fileList)
		{
			// Nothing is published while the list is hidden; on becoming visible, the current
			// folder and its contents are announced again.
			if (fileList.IsVisible == false)
				return;
			_eventAggregator.Publish(new FolderTreeSelectedFolderChangedEvent(_control.FolderTreeControl.SelectedFolder));
			//Refresh files view 
			PublishFileListRefresh(FileListScheduledView.None);
		}

		private void ChangeSelectedProjectLanguage(ChangeSelectedProjectLanguageEvent changeLanguageEvent)
		{
			_control.ProjectLanguagesComboBox.SelectedLanguage = changeLanguageEvent.NewSelectedLanguage;
			// Saved only if the combo now holds a valid target language, meaning not null, not
			// invalid and not the source language.
			WriteSelectedLanguage(changeLanguageEvent.NewSelectedLanguage.IsoAbbreviation);
		}

		/// <summary>
		/// Direct matches on the two task folders are checked first and publish task lists. Folders
		/// whose Root is one of them publish files in the Translator or Pjm view, and any other
		/// folder uses the None view.
		/// </summary>
		private void FolderTreeControl_AfterSelect(object sender, TreeViewEventArgs e)
		{
			var selectedFolder = _control.FolderTreeControl.SelectedFolder;

			_eventAggregator.Publish(new FolderTreeSelectedFolderChangedEvent(selectedFolder));
			var data = (ProjectExplorerFileData)_control.FolderTreeControl.FileData;
			var myTasksProjectFolder = data.MyTasksFolder;
			var sentTasksProjectFolder = data.SentTasksFolder;

			if (selectedFolder == myTasksProjectFolder)
			{
				var tasks = data.MyTasks.ToArray();

				_eventAggregator.Publish(new TaskListContentsChangedEvent(tasks));
			}
			else if (selectedFolder == sentTasksProjectFolder)
			{
				var tasks = data.SentTasks.ToArray();

				_eventAggregator.Publish(new TaskListContentsChangedEvent(tasks));
			}
			else if (selectedFolder.Root == myTasksProjectFolder)
			{
				PublishFileListRefresh(FileListScheduledView.Translator);
			}
			else if (selectedFolder.Root == sentTasksProjectFolder)
			{
				PublishFileListRefresh(FileListScheduledView.Pjm);
			}
			else
			{
				PublishFileListRefresh(FileListScheduledView.None);
			}
		}

		private void ProjectLanguagesComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			// Skips the refresh while UpdateLanguages is setting the combo itself.
			if (_isUpdatingLanguages)
			{
				return;
			}

			OnFilesViewRefresh(null);
		}

		private void _control_SearchTermChanged(string searchTerm)
		{
			_filter = new ProjectFileNameFilter(searchTerm);
			PublishFileListRefresh(FileListScheduledView.None);
		}

		private void _control_AllDescendantsChanged(object sender, EventArgs e)
		{
			// Saves the new preference before republishing, so the next GetControl restores it.
			_settings.GetSetting<bool>("FolderTreeView_AllDescendants_Preference").Value = _control.AllDescendants;
			PublishFileListRefresh(FileListScheduledView.None);
		}

		private void CommuteServerManager_SyncComplete(object sender, SyncEventArgs e)
		{
			// Re-enters itself on the UI thread through Invoke, so the checks below always run on
			// the control's thread.
			if (_control.InvokeRequired)
			{
				_control.Invoke(new Action(() => CommuteServerManager_SyncComplete(sender, e)));
				return;
			}

			if (_isUpdatingLanguages)
			{
				return;
			}

			OnFilesViewRefresh(null);
		}

		/// <summary>
		/// A null project clears the combo and tree and leaves the combo handler detached until a
		/// later switch to a different project. The same project Guid changes nothing. For a new
		/// project the saved code is matched case-insensitively: saved "de-de" against targets
		/// [fr-FR, de-DE] picks de-DE, and with no match it picks targets[0]. The handler stays
		/// detached while the combo is set, then the first root folder is selected.
		/// </summary>
		private void _projectManagementServiceService_CurrentProjectChanged(object sender, EventArgs e)
		{
			if (_control == null)
			{
				return;
			}

			if (_projectManagementService.CurrentProject == null)
			{
				_control.ProjectLanguagesComboBox.SelectedValueChanged -= ProjectLanguagesComboBox_SelectedValueChanged;
				_control.ProjectLanguagesComboBox.Project = null;
				_control.FolderTreeControl.FileData = null;
				return;
			}

			if (_control.ProjectLanguagesComboBox.Project?.Guid != _projectManagementService.CurrentProject.Guid)
			{
				_control.ProjectLanguagesComboBox.SelectedValueChanged -= ProjectLanguagesComboBox_SelectedValueChanged;
				var previousLanguage = ReadPreviousSelectedLanguage();
				var languages = _projectManagementService.CurrentProject.TargetLanguages;
				var newMatchingLanguage = languages.FirstOrDefault(x => x.IsoAbbreviation
					.Equals(previousLanguage?.IsoAbbreviation, StringComparison.InvariantCultureIgnoreCase));
				var targetLanguage = newMatchingLanguage ?? languages[0];

				_control.ProjectLanguagesComboBox.Project = _projectManagementService.CurrentProject;

				_control.FolderTreeControl.FileData = new ProjectExplorerFileData(_projectManagementService.CurrentProject, targetLanguage, new AutomaticTasksSeparator(),
					_fileWrapper, _directoryWrapper, _loggerFactory.CreateLogger<ProjectExplorerFileData>(), _studioTelemetryRegistrationService);

				WriteSelectedLanguage(targetLanguage.IsoAbbreviation);
				_control.ProjectLanguagesComboBox.SelectedLanguage = targetLanguage;

				_control.ProjectLanguagesComboBox.SelectedValueChanged += ProjectLanguagesComboBox_SelectedValueChanged;

				_control.FolderTreeControl.SelectedFolder = _control.FolderTreeControl.FileData.GetRootFolders()[0];
			}
		}

		/// <summary>
		/// The Delete key removes the selected folder only when the project allows
		/// RemoveFolderProjectOperation; the key is then marked handled.
		/// </summary>
		private void _folderTreeControl_KeyPressed(object sender, KeyEventArgs e)
		{
			var project = ((ProjectFileData)_control.FolderTreeControl.FileData).Project;
			if (e.KeyCode == Keys.Delete && project.AllowsOperation("RemoveFolderProjectOperation"))
			{
				RemoveSelectedFolder();
				e.Handled = true;
			}
		}

		private void _folderTreeControl_DragOver(object sender, DragEventArgs e)
		{
			var project = ((ProjectFileData)_control.FolderTreeControl.FileData).Project;
			if (e.Data.GetDataPresent(DataFormats.FileDrop) && project.AllowsOperation("AddFilesOperation"))
			{
				var pt = new Point(e.X, e.Y);
				// Drag coordinates are in screen space, so they are converted before the node
				// lookup.
				Point clientPoint = _control.FolderTreeControl.PointToClient(pt);

				TreeNode tn = _control.FolderTreeControl.GetNodeAt(clientPoint);
				if (tn != null)
				{
					// Selecting the hovered node makes it the SelectedFolder that DragDrop adds
					// into; Copy is offered only over a node.
					_control.FolderTreeControl.SelectedNode = tn;
					e.Effect = DragDropEffects.Copy;
					return;
				}
			}

			// Reached when the data is not a file drop, the project disallows adding, or no node
			// is under the cursor.
			e.Effect = DragDropEffects.None;
		}

		private void _folderTreeControl_DragDrop(object sender, DragEventArgs e)
		{
			// Files go into SelectedFolder, which DragOver last set to the node under the cursor.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				var fileData = (ProjectFileData)_control.FolderTreeControl.FileData;

				SourceLanguageCheck(fileData);

				AddFiles(_control.FolderTreeControl.SelectedFolder, e.Data.GetData(DataFormats.FileDrop) as string[]);

				PublishFileListRefresh(FileListScheduledView.None);

				_eventAggregator.Publish(new FilesCountChangedEvent(fileData.Project.Guid));
			}
		}

		private void SourceLanguageCheck(ProjectFileData fileData)
		{
			// Asks only when the shown language differs from the project source language; any
			// other answer keeps the current language and FileData.
			if (!LanguageBase.Equals(fileData.Language, fileData.Project.SourceLanguage))
			{
				var result = _messageService.AskQuestion(
						StringResources.FolderTreeController_AddReferenceOrSourceFile,
						StringResources.FolderTreeController_AddFiles, SourceOrReferenceButtons);

				if (result == SourceFileAnswer)
				{
					SwitchToProjectSourceLanguage(fileData.Project);
				}
			}
		}

		private void _folderTreeControl_DragEnter(object sender, DragEventArgs e)
		{
			// Unlike DragOver, this reads Project straight from FileData without casting to
			// ProjectFileData.
			if (e.Data.GetDataPresent(DataFormats.FileDrop) &&
				_control.FolderTreeControl.FileData.Project.AllowsOperation("AddFilesOperation"))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void UpdateLanguages()
		{
			// Resets the combo's project, then restores a language. A null or invalid selection,
			// when the project has targets, becomes the saved language or the first target;
			// otherwise the previous selection is put back.
			_isUpdatingLanguages = true;
			var currentLanguage = _control.ProjectLanguagesComboBox.SelectedLanguage;

			_control.ProjectLanguagesComboBox.Project = _projectManagementService.CurrentProject;

			if (LanguageBase.IsNullOrInvalid(currentLanguage)
				&& _projectManagementService.CurrentProject != null
				&& _projectManagementService.CurrentProject.TargetLanguages.Length != 0)
			{
				var targetLanguages = _projectManagementService.CurrentProject.TargetLanguages;
				var previousLanguage = ReadPreviousSelectedLanguage();
				_control.ProjectLanguagesComboBox.SelectedLanguage = previousLanguage ?? targetLanguages[0];
			}
			else
			{
				_control.ProjectLanguagesComboBox.SelectedLanguage = currentLanguage;
			}

			// Always publishes the resulting language, even when it did not change.
			_eventAggregator.Publish(new FileListSelectedLanguageChangedEvent(_control.ProjectLanguagesComboBox.SelectedLanguage));

			_isUpdatingLanguages = false;
		}

		/// <summary>
		/// The paths from the dialog go straight into QuickAddFilesOperation along with the
		/// selected folder; the list and file count are republished afterwards.
		/// </summary>
		private void QuickAddFiles()
		{
			if (_control.FolderTreeControl.FileData is IProjectFileData fileData)
			{
				var window = _studioWindow.NativeWindow;
				var paths = _fileDialogOpener.OpenProjectFiles(window,
					fileData.Project.FileTypeConfiguration.FilterManager,
					StringResources.ProjectFilesWizardPageControl_AddFilesDialogTitle, true);

				fileData.Project.ExecuteOperation(
					"QuickAddFilesOperation",
					new object[] { fileData, window, _control.FolderTreeControl.SelectedFolder, paths });

				PublishFileListRefresh(FileListScheduledView.None);

				_eventAggregator.Publish(new FilesCountChangedEvent(fileData.Project.Guid));
			}
		}

		/// <summary>
		/// Same dialog as QuickAddFiles, but runs AddReferenceFilesOperation and never switches to
		/// the source language.
		/// </summary>
		private void AddReferenceFiles()
		{
			if (_control.FolderTreeControl.FileData is IProjectFileData fileData)
			{
				var window = _studioWindow.NativeWindow;
				var paths = _fileDialogOpener.OpenProjectFiles(window,
					fileData.Project.FileTypeConfiguration.FilterManager,
					StringResources.ProjectFilesWizardPageControl_AddFilesDialogTitle, true);

				fileData.Project.ExecuteOperation(
					"AddReferenceFilesOperation",
					new object[] { fileData, window, _control.FolderTreeControl.SelectedFolder, paths });

				PublishFileListRefresh(FileListScheduledView.None);

				_eventAggregator.Publish(new FilesCountChangedEvent(fileData.Project.Guid));
			}
		}

		private void AddFilesAndRunBatchTasks()
		{
			if (_control.FolderTreeControl.FileData is IProjectFileData fileData)
			{
				// Adding files here always happens in the source-language view.
				if (!LanguageBase.Equals(fileData.Language, fileData.Project.SourceLanguage))
				{
					SwitchToProjectSourceLanguage(fileData.Project);

					// SwitchToProjectSourceLanguage installs a new FileData, so it is read again;
					// without this the operation would receive the data for the old language.
					fileData = _control.FolderTreeControl.FileData;
				}

				var window = _studioWindow.NativeWindow;
				fileData.Project.ExecuteOperation("AddFilesOperation", new object[] { fileData, window, _control.FolderTreeControl.SelectedFolder, true });

				PublishFileListRefresh(FileListScheduledView.None);

				_eventAggregator.Publish(new FilesCountChangedEvent(fileData.Project.Guid));
			}
		}

		private void AddNewFolder()
		{
			IProjectFileData fileData = _control.FolderTreeControl.FileData;
			if (!LanguageBase.Equals(fileData.Language, fileData.Project.SourceLanguage))
			{
				SwitchToProjectSourceLanguage(fileData.Project);
			}

			// Reads FileData from the tree again, so after a language switch the operation gets
			// the source-language data.
			var newFolderParams = new object[] { _control.FolderTreeControl.SelectedFolder, _control.FolderTreeControl.FileData, _studioWindow.NativeWindow, _control.FolderTreeControl};
			var newFolderResult = fileData.Project.ExecuteOperation("AddNewFolderOperation", newFolderParams);
			// On success the new folder becomes the selection.
			if (newFolderResult.IsSuccesful)
			{
				_control.FolderTreeControl.SelectedFolder = newFolderResult.Result as Folder;
			}

			_eventAggregator.Publish(new FilesCountChangedEvent(fileData.Project.Guid));
		}

		private void AddExistingFolder()
		{
			// Set only once sync was suspended for a published project, so the finally block
			// resumes it, including on the early permission return.
			bool resumeSynchronizationThread = false;
			var fileData = _control.FolderTreeControl.FileData;
			try
			{
				if (!LanguageBase.Equals(fileData.Language, fileData.Project.SourceLanguage))
				{
					SwitchToProjectSourceLanguage(fileData.Project);
				}

				if (fileData.Project.IsPublished)
				{
					// If logon does not succeed, no sync job is scheduled and the flow still goes
					// on to browse for a folder.
					var logonResult = _serverProjectService.EnsureUserLoggedOn(fileData.Project, false, null);

					if (logonResult == Desktop.Platform.ServerConnectionPlugin.LogonStatus.Ok)
					{
						// Ensure server synchronization doesn't run while we're adding a folder
						var jobRequest = new SuspendAndSynchronizeProjectJobRequest(fileData.Project, _serverProjectService, "PROJ.addfile");
						var job = _jobService.ScheduleJob(jobRequest);

						// A missing HasPermission value is treated as allowed; a failed job only
						// clears the status and continues.
						if (job.Status == JobStatus.Succeeded)
						{
							if (jobRequest.HasPermission.HasValue)
							{
								if (!jobRequest.HasPermission.Value)
								{
									_messageService.ShowError(StringResources.FilesView_Files_NoPermission);
									_studioWindow.StatusMessage = string.Empty;
									resumeSynchronizationThread = true;
									return;
								}
							}
						}
						else if (job.Status == JobStatus.Failed)
						{
							_studioWindow.StatusMessage = string.Empty;
						}

						resumeSynchronizationThread = true;
					}
				}

				// Browse for the folder to add
				string path = CommonPaths.BrowseAddProjectFolder();
				if (path == null)
				{
					_studioWindow.StatusMessage = string.Empty;
					return;
				}

				// Rejects a folder that is, or contains, the project's local data folder. For
				// example, a LocalDataFolder of "C:\P\Proj" with path "C:\P" gives index 0 and the
				// error.
				if (fileData.Project.LocalDataFolder.IndexOf(path) == 0)
				{
					_messageService.ShowError(StringResources.PaneFiles_AddErr_FolderContainsTarget);
					_studioWindow.StatusMessage = string.Empty;
					return;
				}

				if (!AddFiles(_control.FolderTreeControl.SelectedFolder, new[] { path }))
				{
					_messageService.ShowError(StringResources.AddFiles_FailureMessage);
				}
			}

			finally
			{
				if (resumeSynchronizationThread)
					_serverProjectService.CommuteServerManager.ResumeSynchronizationThread();

				// Runs on every exit, including early returns and exceptions.
				_eventAggregator.Publish(new FilesCountChangedEvent(fileData.Project.Guid));
			}
		}

		/// <summary>
		/// Builds a new FileJobExecuter on each call and returns only the first item of
		/// ExecuteAddFiles' tuple.
		/// </summary>
		public bool AddFiles(Folder parentFolder, string[] paths)
		{
			IProjectFileData fileData = _control.FolderTreeControl.FileData;
			var jobExecuter = new FileJobExecuter(_studioWindow.NativeWindow, _messageService, _exceptionHandlingService, _jobService, _serverProjectService, _wizardBuilder, _wizardDataBuilder);
			var res = jobExecuter.ExecuteAddFiles(parentFolder, paths, fileData, false);
			return res.Item1;
		}

		private void RemoveSelectedFolder()
		{
			var selectedFolder = _control.FolderTreeControl.SelectedFolder;
			try
			{
				// Only non-root folders of type Project can be removed, and only after the user
				// answers Yes.
				if (selectedFolder.Parent != null && selectedFolder.FolderType == ProjectFolderType.Project)
				{
					var question =
						_messageService.AskYesNoQuestion(string.Format(StringResources.ConfirmRemoveFolder_NewProjectWizard,
							selectedFolder.Name));
					if (question == Buttons.Yes)
					{
						var project = _control.FolderTreeControl.FileData.Project;
						var operationResult = project.ExecuteOperation("RemoveFolderProjectOperation", new object[] { selectedFolder, _control.FolderTreeControl.FileData});
						// After removal the data is refreshed and the first root folder is
						// selected, so the tree never keeps the removed folder as its selection.
						_control.FolderTreeControl.FileData.Refresh();
						_control.FolderTreeControl.SelectedFolder = _control.FolderTreeControl.FileData.GetRootFolders()[0];
						PublishFileListRefresh(FileListScheduledView.None);
						_eventAggregator.Publish(new FilesCountChangedEvent(project.Guid));
					}
				}
			}
			catch (Exception ex)
			{
				// Failures go to the exception handling service and are not rethrown.
				_exceptionHandlingService.HandleException(ex);
			}
		}

		private void PublishFileListRefresh(FileListScheduledView view)
		{
			// Marshals to the UI thread, so callers on any thread can request a refresh.
			if (_control.InvokeRequired)
			{
				_control.Invoke(new Action(() => PublishFileListRefresh(view)));
				return;
			}

			var selectedFolder = _control.FolderTreeControl.SelectedFolder;
			// With no selected folder, nothing is published.
			if (selectedFolder == null)
				return;

			var projectFiles = _control.FolderTreeControl.FileData.GetFiles(selectedFolder, _control.AllDescendants, _filter).ToArray();
			// Both events carry the same array: the contents first, then the after-contents event.
			_eventAggregator.Publish(new FileListContentsChangedEvent(projectFiles, view));
			_eventAggregator.Publish(new FileListAfterContentsChangedEvent(projectFiles));
		}

		/// <summary>
		/// Sets the combo first, then replaces FileData for the source language; the selected
		/// folder is not restored here.
		/// </summary>
		private void SwitchToProjectSourceLanguage(IProject project)
		{
			_control.ProjectLanguagesComboBox.SelectedLanguage = project.SourceLanguage;
			_studioWindow.StatusMessage = string.Empty;

			_control.FolderTreeControl.FileData = new ProjectExplorerFileData(project, project.SourceLanguage, new AutomaticTasksSeparator(),
				_fileWrapper, _directoryWrapper, _loggerFactory.CreateLogger<ProjectExplorerFileData>(), _studioTelemetryRegistrationService);
		}

		private void Reset()
		{
			if (_projectManagementService.CurrentProject == null)
			{
				_logger.LogDebug("Current project was null");
				return;
			}
			var previousLanguage = ReadPreviousSelectedLanguage();
			var targetLanguage = previousLanguage ?? _projectManagementService.CurrentProject.TargetLanguages.First();
			// Trailing backslashes are trimmed, so "Files\Sub\" becomes "Files\Sub"; with no
			// selection the empty path is used.
			var selectedFolderPath = _control.FolderTreeControl.SelectedFolder?.FullPath
				?.TrimEnd('\\') ?? "";
			var fileData = new ProjectExplorerFileData(_projectManagementService.CurrentProject, targetLanguage, new AutomaticTasksSeparator(),
				_fileWrapper, _directoryWrapper,  _loggerFactory.CreateLogger<ProjectExplorerFileData>(), _studioTelemetryRegistrationService);

			_control.FolderTreeControl.FileData = fileData;
			_control.ProjectLanguagesComboBox.SelectedLanguage = targetLanguage;
			var folder = fileData.GetFolder(selectedFolderPath);
			_control.FolderTreeControl.SelectedFolder = folder;
		}

		/// <summary>
		/// Returns null with no current project, or when the saved code matches none of the target
		/// languages case-insensitively.
		/// </summary>
		private Language ReadPreviousSelectedLanguage()
		{
			var project = _projectManagementService.CurrentProject;
			if (_projectManagementService.CurrentProject == null)
			{
				return null;
			}
			
			var filesViewSettings = project.Settings.GetSettingsGroup("FilesView");
			var previousLanguageSetting =
				filesViewSettings.GetSetting<string>("SelectedTargetLanguageCode");
			var selectedTargetLanguageCode = previousLanguageSetting.Value;
			
			var previousLanguage = project.TargetLanguages.FirstOrDefault(l =>
				l.IsoAbbreviation.Equals(selectedTargetLanguageCode, StringComparison.InvariantCultureIgnoreCase));
			return previousLanguage;
		}

		/// <summary>
		/// A valid target is any language that is not null or invalid and is not the project's
		/// source language.
		/// </summary>
		private bool IsValidTargetLanguage(Language language)
		{
			return !LanguageBase.IsNullOrInvalid(language) && !IsSourceLanguage(language);
		}

		private bool IsSourceLanguage(Language language)
		{
			var sourceLanguage = _projectManagementService.CurrentProject.SourceLanguage;
			var isSourceLanguage = sourceLanguage.Equals(language);
			return isSourceLanguage;
		}

		private void WriteSelectedLanguage(string languageIso)
		{
			// The check uses the combo's current language, not the languageIso argument, and
			// nothing is saved during UpdateLanguages.
			if (_isUpdatingLanguages || !IsValidTargetLanguage(_control.ProjectLanguagesComboBox.SelectedLanguage))
			{
				return;
			}

			var project = _projectManagementService.CurrentProject;
			if (project == null)
			{
				return;
			}
			
			var filesViewSettings = project.Settings.GetSettingsGroup("FilesView");
			var previousLanguageSetting = filesViewSettings.GetSetting<string>("SelectedTargetLanguageCode");
			if (previousLanguageSetting != null)
			{
				previousLanguageSetting.Value = languageIso;
			}

			// The project is saved on every accepted call, even when the setting was not found.
			project.Save();
		}
	}
}
