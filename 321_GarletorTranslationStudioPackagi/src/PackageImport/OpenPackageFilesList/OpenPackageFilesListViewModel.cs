/*
 * Lists the files of a package's project folders and opens them for viewing. The constructor
 * builds the folder list from the folder service, selects the first directory and loads its files;
 * after that, changing the directory or the subfolder option reloads the list. Each file is
 * wrapped in a PackageProjectFile that shares one language lookup table. Viewing opens each
 * selected translatable file in a read-only editor dialog after a load job, and hands any other
 * file to an external process. The opened dialogs are kept so that CloseEditorDialogs can close
 * them later.
 */
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectSettingsViewApi;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;
using Garletor.TranslationStudio.Editor.StandaloneEditor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Packaging.PackageImport.OpenPackageFilesList
{
	public class OpenPackageFilesListViewModel : ViewModelBase, IOpenPackageFilesListViewModel
	{
		/// <summary>
		/// Created here rather than passed in; it is used only for selected files that are not
		/// translatable.
		/// </summary>
		private readonly IProcessStarter _processStarter = new ProcessStarter();
		/// <summary>
		/// Holds every dialog opened by ViewFileCommand until CloseEditorDialogs clears the list.
		/// </summary>
		private readonly IList<ReadOnlyEditorDialog> _dialogs = new List<ReadOnlyEditorDialog>();
		/// <summary>
		/// Built once from AllLanguageItems, keyed by IsoCode with case ignored, and handed to
		/// every PackageProjectFile.
		/// </summary>
		private Dictionary<string, LanguageItem> _languageItemDictionary;

		private readonly IMessageService _messageService;
		private readonly IJobService _jobService;
		private readonly IEditorPreferences _editorPreferences;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IUserSettingsService _userSettingsService;
		private readonly IHelpService _helpService;
		private readonly IProjectFolderService _folderService;
		private readonly IEventAggregator _eventAggregator;

		public OpenPackageFilesListViewModel(IProjectFolderService folderService, IEventAggregator eventAggregator, IMessageService messageService, IJobService jobService, IEditorPreferences editorPreferences, IExceptionHandlingService exceptionHandlingService, IUserSettingsService userSettingsService, IHelpService helpService, IList<LanguageItem> projectLanguageItems)
		{
			_messageService = messageService;
			_jobService = jobService;
			_editorPreferences = editorPreferences;
			_exceptionHandlingService = exceptionHandlingService;
			_userSettingsService = userSettingsService;
			_helpService = helpService;
			_folderService = folderService;
			_eventAggregator = eventAggregator;

			// This must be assigned before InitializeLanguageDictionary runs; two items whose
			// IsoCode differs only by case make ToDictionary throw.
			AllLanguageItems = projectLanguageItems;

			ViewFileCommand = new DelegateCommand(ViewFileCommand_Execute, () => { return true; });
			ProjectFolderSelectionCommand = new DelegateCommand<EventArgs>(OnProjectFoldersChanged, (args) => { return true; });
			// The list has to exist before CreateFolders appends to it.
			ProjectFolders = new List<ProjectFolder>();

			// The dictionary is built first because SetSelectedDirectory leads to
			// RefreshProjectFiles, which passes the dictionary to each file.
			InitializeLanguageDictionary();
			SetSelectedDirectory();
		}

		public List<ProjectFolder> ProjectFolders { get => Get<List<ProjectFolder>>(() => ProjectFolders); set => Set(() => ProjectFolders, value); }
		public ObservableCollection<PackageProjectFile> PackageProjectFiles { get => Get<ObservableCollection<PackageProjectFile>>(() => PackageProjectFiles); set => Set(() => PackageProjectFiles, value); }
		/// <summary>
		/// The file list is reloaded whenever this setter runs, whatever value is set.
		/// </summary>
		public bool IsIncludeSubFoldersChecked { get => Get<bool>(() => IsIncludeSubFoldersChecked); set { Set(() => IsIncludeSubFoldersChecked, value); RefreshProjectFiles(); } }
		/// <summary>
		/// The change is written to the folder service and the files reloaded only when Set reports
		/// a change.
		/// </summary>
		public ProjectDirectory SelectedProjectDirectory { get => Get<ProjectDirectory>(() => _folderService.SelectedProjectDirectory); set { if (Set(() => SelectedProjectDirectory, value)) { _folderService.SelectedProjectDirectory = value; RefreshProjectFiles(); } } }

		public IList<LanguageItem> AllLanguageItems { get; set; }
		public ICommand ProjectFolderSelectionCommand { get; }
		public ICommand ViewFileCommand { get; private set; }

		private void SetSelectedDirectory()
		{
			CreateFolders();
			var firstProjectDirectory = ProjectFolders.FirstOrDefault();
			// If there are no folders, or the first folder is not a ProjectDirectory, the
			// selection becomes null and the file list is cleared.
			SelectedProjectDirectory = firstProjectDirectory as ProjectDirectory;
		}

		private void CreateFolders()
		{
			var projectDirectories = _folderService.GetProjectDirectories();

			foreach (ProjectDirectory projectDirectory in projectDirectories)
			{
				List<ProjectFolder> projectFolders = _folderService.CreateProjectFolders(projectDirectory);
				ProjectFolders.AddRange(projectFolders);
			}
		}

		private void RefreshProjectFiles()
		{
			// A missing directory or folder yields null, and the list is then set to null.
			var projecFiles = SelectedProjectDirectory?.Folder?.GetFiles(IsIncludeSubFoldersChecked);
			if (projecFiles == null)
			{
				PackageProjectFiles = null;
				return;
			}

			// Every file gets the same three usage labels (translatable, localizable, reference),
			// and a new collection replaces the old one.
			PackageProjectFiles = new ObservableCollection<PackageProjectFile>(projecFiles.Select(file => new PackageProjectFile(file, _eventAggregator, _messageService, new List<string> { Garletor.TranslationStudio.Common.StringResources.OneStep_FileUsage_Translatable, Garletor.TranslationStudio.Common.StringResources.OneStep_FileUsage_Localizable, Garletor.TranslationStudio.Common.StringResources.OneStep_FileUsage_Reference }, _languageItemDictionary)));
		}

		private void InitializeLanguageDictionary()
		{
			_languageItemDictionary = AllLanguageItems.ToDictionary(item => item.IsoCode, StringComparer.OrdinalIgnoreCase);
		}

		private void OnProjectFoldersChanged(EventArgs args)
		{
			// Only RoutedPropertyChangedEventArgs<object> is handled; a NewValue that is not a
			// ProjectDirectory sets the selection to null.
			var eventArgs = args as RoutedPropertyChangedEventArgs<object>;

			if (eventArgs != null)
			{
				SelectedProjectDirectory = eventArgs.NewValue as ProjectDirectory;
			}
		}
		private void ViewFileCommand_Execute()
		{
			// Each selected file is opened on its own, so selecting three files can open three
			// windows.
			foreach (var packageFile in PackageProjectFiles)
			{
				if (packageFile.IsSelected)
				{
					// Translatable files open in the in-app read-only editor; any other file is
					// opened from its LocalFilePath.
					var translatableFileBase = packageFile.File as ITranslatableFile;

					if (translatableFileBase != null)
					{
						var bilingualDocument = LoadDocument(translatableFileBase);

						// If the load job did not complete, no dialog is shown for that file.
						if (bilingualDocument is not null)
						{
							var editorDialog = new ReadOnlyEditorDialog(_userSettingsService, _editorPreferences, _helpService, bilingualDocument, translatableFileBase.CurrentFilename);
							_dialogs.Add(editorDialog);
							editorDialog.Show();
						}
					}
					else
					{
						_processStarter.OpenFile(packageFile.File.LocalFilePath);
					}
				}
			}
		}

		private IBilingualDocument LoadDocument(ITranslatableFile translatableFile)
		{
			var request = new LoadDocumentJobRequest(_editorPreferences, _exceptionHandlingService, _eventAggregator, translatableFile);
			var job = _jobService.ScheduleJob(request);

			// The status is read right after ScheduleJob returns; any status other than Completed
			// gives null.
			if (job.Status == JobStatus.Completed)
			{
				return request.BilingualDocument;
			}

			return null;
		}

		public void CloseEditorDialogs()
		{
			foreach (var editorDialog in _dialogs)
			{
				// Dialogs that are already disposed are skipped, and the list is cleared
				// afterwards, so a second call does nothing.
				if (!editorDialog.IsDisposed)
				{
					editorDialog.Close();
				}
			}

			_dialogs.Clear();
		}
	}
}
