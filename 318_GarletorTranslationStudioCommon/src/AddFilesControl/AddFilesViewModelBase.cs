/*
 * View model for the files part of the add-files UI. It holds the commands it is given and listens
 * to four aggregator events, and when they arrive it rebuilds the ProjectFile rows for the
 * selected directory and the folder tree. It keeps a three-state select-all checkbox in step by
 * listening to every row's PropertyChanged. The rows and the selected folder are pushed into the
 * data controller, so the controller's SelectedProjectFiles and AddFiles act on what the view
 * shows. OnDispose releases the subscriptions, the row handlers and the data controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public class AddFilesViewModelBase : ViewModelBase, IDisposable
    {
        public IEventAggregator _eventAggregator;
        public IProjectFolderService _folderService;
        public IDispatcherService _dispatcherService;
        public IDisposable _selectedProjectDirectoryEvent;
        public IDisposable _projectFilesChangedEvent;
        public IDisposable _fileUsageChangedEvent;
        public IDisposable _projectFoldersChangedEvent;
        /// <summary>
        /// This view model disposes the data controller in OnDispose.
        /// </summary>
        private readonly IFileDataController _dataController;
        private readonly IChangeFileTypeService _changeFileTypeService;
        private ObservableImmutableList<ProjectFile> _projectFiles;
        public bool _disposed;

        public AddFilesViewModelBase(IEventAggregator eventAggregator, IProjectFolderService folderService, IDispatcherService dispatcherService,
            ICommand addExistingFolderCommand, ICommand addExistingFilesCommand, ICommand createNewFolderCommand,
            ICommand changeFileUsageCommand, ICommand projectFolderSelectionCommand, ICommand removeFilesCommand,
            ICommand removeFolderCommand, ICommand windowLoadedCommand, IFileDataController dataController,
            IChangeFileTypeService changeFileTypeService)
        {
            _eventAggregator = eventAggregator;
            _folderService = folderService;
            _dispatcherService = dispatcherService;
            AddExistingFolderCommand = addExistingFolderCommand;
            AddExistingFilesCommand = addExistingFilesCommand;
            CreateNewFolderCommand = createNewFolderCommand;
            ChangeFileUsageCommand = changeFileUsageCommand;
            ProjectFolderSelectionCommand = projectFolderSelectionCommand;
            RemoveFilesCommand = removeFilesCommand;
            RemoveFolderCommand = removeFolderCommand;
            WindowLoadedCommand = windowLoadedCommand;
            _dataController = dataController;
            _changeFileTypeService = changeFileTypeService;

            // OnDispose disposes these subscriptions, so a closed wizard's files part hears no more events.
            _projectFoldersChangedEvent = eventAggregator.GetEvent<ProjectFoldersChangedEvent>()
                .Subscribe(OnProjectFoldersChanged);
            _selectedProjectDirectoryEvent = eventAggregator.GetEvent<SelectedProjectDirectoryEvent>()
                .Subscribe(OnSelectedDirectoryChanged);
            _projectFilesChangedEvent = eventAggregator.GetEvent<ProjectFilesChangedEvent>().Subscribe(OnProjectFilesChanged);
            _fileUsageChangedEvent = eventAggregator.GetEvent<FileUsageChangedEvent>().Subscribe(OnFilesUsageChanged);
        }

        public ICommand AddExistingFolderCommand { get; }

        public ICommand AddExistingFilesCommand { get; }

        public ICommand CreateNewFolderCommand { get; }

        public ICommand ChangeFileUsageCommand { get; }

        public ICommand ProjectFolderSelectionCommand { get; }

        public ICommand RemoveFilesCommand { get; }

        public ICommand RemoveFolderCommand { get; }

        public ICommand WindowLoadedCommand { get; }

        /// <summary>
        /// Both values read the controller's selection, which comes from the rows this view model
        /// pushes into it.
        /// </summary>
        public virtual bool CanChangeFileUsage => SelectedProjectFiles.Count > 0;

        public bool CanRemoveFiles => SelectedProjectFiles.Count > 0;

        /// <summary>
        /// The remove-folder command stays off when no directory is selected.
        /// </summary>
        public bool CanRemoveFolder => SelectedProjectDirectory != null && SelectedProjectDirectory.CanBeRemoved;

        public List<ProjectFile> SelectedProjectFiles => _dataController.SelectedProjectFiles;

        public ProjectDirectory SelectedProjectDirectory => _folderService.SelectedProjectDirectory;

        public ObservableImmutableList<ProjectFile> ProjectFiles
        {
            get => _projectFiles;
            set
            {
                // A null value is ignored. A collection with the same count whose members are all
                // already present is also ignored, so [A,B] replacing [B,A] changes nothing, but
                // [A,C] replacing [A,B] does.
                if (!ShouldUpdateProjectFiles(value, _projectFiles))
                {
                    return;
                }

                // Row handlers are detached from the old rows before the swap and attached to the
                // new ones after it, so old rows stop driving the select-all state.
                UpdateProjectFilesPropertyChangedEvent(false);
                _projectFiles = value;
                RaisePropertyChanged(nameof(ProjectFiles));
                // The controller gets the same list instance, so its selection always matches the
                // visible rows.
                _dataController.ProjectFiles = _projectFiles;

                UpdateProjectFilesPropertyChangedEvent(true);
            }
        }

        public List<ProjectFolder> ProjectFolders
        {
            get => Get(() => ProjectFolders); 
            set => Set(() => ProjectFolders, value);
        }

        public bool? IsSelectedAllChecked
        {
            // Computed from the rows on every read. GetSelectedAllChecked documents the three
            // states it can return.
            get => GetSelectedAllChecked(ProjectFiles); 
            set
            {
                // A null value, the checkbox's mixed state, changes nothing. True or false is
                // copied to every row, and each row's change then refreshes this property through
                // FilePropertyChanged.
                if (!value.HasValue)
                {
                    return;
                }
                if (ProjectFiles == null)
                {
                    return;
                }
                foreach (var projectFile in ProjectFiles)
                {
                    projectFile.IsSelected = value.Value;
                }
            }
        }

        public bool IsIncludeSubFoldersChecked
        {
            get => Get(() => IsIncludeSubFoldersChecked); 
            set
            {
                Set(() => IsIncludeSubFoldersChecked, value);
                // Switching subfolder inclusion clears the selection first, then rebuilds the rows
                // with the new GetFiles flag.
                IsSelectedAllChecked = false;
                RefreshProjectFiles();
            }
        }
        
        public void Dispose()
        {
            OnDispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void OnDispose(bool disposing)
        {
            // Repeated calls do nothing. On the first call, row handlers go first, then the four
            // subscriptions, then the controller.
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                UpdateProjectFilesPropertyChangedEvent(false);
                _projectFoldersChangedEvent.Dispose();
                _selectedProjectDirectoryEvent.Dispose();
                _projectFilesChangedEvent.Dispose();
                _fileUsageChangedEvent.Dispose();
                _dataController?.Dispose();
            }
            _disposed = true;
        }

        private void AssignSelectedProjectDirectory(ProjectFolder value)
        {
            // Keeps at most one folder selected. Choosing the folder that is already selected
            // leaves the tree as it is.
            if (value == null)
            {
                return;
            }
            // Ignore setting if the directory is currently selected.
            if (value.IsSelected)
            {
                return;
            }
            // Deselect any other folders that are currently selected.
            foreach (var projectFolder in ProjectFolders)
            {
                projectFolder.IsSelected = false;
            }
            value.IsSelected = true;
        }

        private bool? GetSelectedAllChecked(IReadOnlyCollection<ProjectFile> projectFiles)
        {
            // An empty list gives false, all selected gives true and none selected gives false. A
            // partial selection, such as 2 of 3, keeps null, the mixed state.
            var numberOfSelectedProjectFiles = projectFiles.Count(f => f.IsSelected);
            bool? result = null;
            if (projectFiles.Count == 0)
            {
                result = false;
            }
            else if (numberOfSelectedProjectFiles == projectFiles.Count)
            {
                result = true;
            }
            else if (numberOfSelectedProjectFiles == 0)
            {
                result = false;
            }

            return result;
        }

        public virtual void FilePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only selection changes matter, since they alone affect the select-all state and the
            // two Can* flags.
            if (e.PropertyName == nameof(ProjectFile.IsSelected))
            {
                RaisePropertyChanged(nameof(IsSelectedAllChecked));
                RaisePropertyChanged(nameof(CanChangeFileUsage));
                RaisePropertyChanged(nameof(CanRemoveFiles));
            }
        }

        public virtual void OnFilesUsageChanged(FileUsageChangedEvent fileUsageChanged)
        {
            if (fileUsageChanged == null)
            {
                return;
            }
            // A null event is ignored. Unlike the other handlers, this one refreshes on the
            // calling thread without the dispatcher service.
            RefreshProjectFiles();
        }

        public virtual void OnProjectFilesChanged(ProjectFilesChangedEvent projectFilesChanged)
        {
            // The rebuild runs through the dispatcher service because the files event can come
            // from the controller's file-data handlers.
            _dispatcherService.Invoke(RefreshProjectFiles);
        }

        public virtual void OnProjectFoldersChanged(ProjectFoldersChangedEvent projectFoldersChanged)
        {
            // With no project loaded in the controller, there is no tree to build.
            if (_dataController.FileData == null)
            {
                return;
            }
            _dispatcherService.Invoke(() =>
            {
                if (projectFoldersChanged.Action == FoldersChangedAction.Merged)
                {
                    // A merge, which ChangeProject publishes, clears the tree so
                    // RefreshProjectFolders creates a new root and selects it.
                    ProjectFolders = null;
                }
                RefreshProjectFolders(projectFoldersChanged);
            });
        }

        private void OnSelectedDirectoryChanged(SelectedProjectDirectoryEvent directoryChanged)
        {
            if (directoryChanged == null)
            {
                return;
            }
            var selectedProjectDirectory = directoryChanged.SelectedProjectDirectory;
            AssignSelectedProjectDirectory(selectedProjectDirectory);
            // The controller's target folder follows the view's selection, and it is null when the
            // event carries no directory.
            _dataController.SelectedFolder = selectedProjectDirectory?.Folder;
            IsSelectedAllChecked = false;
            RefreshProjectFiles();
        }

        public virtual void RaisePropertyChangedEvents()
        {
            RaisePropertyChanged(nameof(CanChangeFileUsage));
            RaisePropertyChanged(nameof(CanRemoveFiles));
            RaisePropertyChanged(nameof(IsSelectedAllChecked));
            RaisePropertyChanged(nameof(CanRemoveFolder));
        }

        public virtual void RefreshProjectFiles()
        {
            // A missing directory or folder yields no files, and the rows become an empty list.
            var files = SelectedProjectDirectory?.Folder?.GetFiles(IsIncludeSubFoldersChecked);
            if (files == null)
            {
                ProjectFiles = new ObservableImmutableList<ProjectFile>();
                return;
            }

            var projectFileCollection = new ObservableImmutableList<ProjectFile>();
            foreach (var file in files)
            {
                // Each row gets the three usage labels in a fixed order: translatable,
                // localizable, then reference.
                var projectFile = new ProjectFile(file, _eventAggregator, _dataController.MessageService,
                    new List<string> {
                        StringResources.OneStep_FileUsage_Translatable,
                        StringResources.OneStep_FileUsage_Localizable,
                        StringResources.OneStep_FileUsage_Reference},
                    _changeFileTypeService);
                projectFileCollection.Add(projectFile);
            }

            ProjectFiles = projectFileCollection;
            // Runs even when the setter skipped an unchanged list, so the command states are
            // always re-read.
            RaisePropertyChangedEvents();
        }

        public virtual void RefreshProjectFolders(ProjectFoldersChangedEvent projectFoldersChanged)
        {
            // The first entry in ProjectFolders is treated as the root. When it is missing, a root
            // is created.
            var rootFolder = ProjectFolders?.FirstOrDefault();
            if (rootFolder == null)
            {
                rootFolder = _folderService.CreateRootProjectDirectory();
                ProjectFolders = new List<ProjectFolder> { rootFolder };
            }

            // The current selection, or the root, is captured before the tree is rebuilt.
            var selectedProjectDirectory = SelectedProjectDirectory ?? (rootFolder as ProjectDirectory);

            ProjectFolders = _folderService.CreateProjectFolders(rootFolder);
            if (projectFoldersChanged.Action == FoldersChangedAction.Added)
            {
                // For Added, the new folder is searched for only among the direct children of the
                // selected directory, which is where CreateFolder puts it. When it is found, it
                // becomes the selection.
                var subDirectory = selectedProjectDirectory.Items.FirstOrDefault(a => Equals(a.Folder, projectFoldersChanged.Value));
                if (subDirectory != null)
                {
                    selectedProjectDirectory = subDirectory;
                }
            }
            else if (projectFoldersChanged.Action == FoldersChangedAction.Merged)
            {
                // After a merge, the root is always selected.
                selectedProjectDirectory = rootFolder as ProjectDirectory;
            }

            _folderService.SelectedProjectDirectory = selectedProjectDirectory; 
        }

        private bool ShouldUpdateProjectFiles(IReadOnlyCollection<ProjectFile> newCollection, IReadOnlyCollection<ProjectFile> existingCollection)
        {
            if (newCollection == null)
            {
                return false;
            }
            if (existingCollection?.Count == newCollection.Count)
            {
                return newCollection.Any(projectFile => !existingCollection.Contains(projectFile));
            }
            
            return true;
        }

        public void UpdateProjectFilesPropertyChangedEvent(bool subscribe)
        {
            // Null or empty row lists are a no-op. Subscribing first unsubscribes, so a row never
            // gets the handler twice, and removing a handler that was never attached has no effect
            // in C#.
            if (ProjectFiles == null || !ProjectFiles.Any())
            {
                return;
            }
            if (subscribe)
            {
                UpdateProjectFilesPropertyChangedEvent(false);
            }
            foreach (var file in ProjectFiles)
            {
                if (subscribe)
                {
                    file.PropertyChanged += FilePropertyChanged;
                }
                else
                {
                    file.PropertyChanged -= FilePropertyChanged;
                }
            }
        }
    }
}
