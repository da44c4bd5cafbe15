/*
 * Shows project folders as a tree and their files in a grid, marking which files have a review
 * document mapped. At construction every folder's file models are built once and cached per
 * folder. Each refresh rebuilds the grid from that cache: the selected folder, plus its
 * descendants when subfolders are included. It then copies review file names from the controller's
 * mapping items, matched by Guid. The add and remove commands delegate to the data controller and
 * then refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.DispatcherWrapper;
using IMV = Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer
{
	public class FileExplorerViewModel : IMV.ViewModelBase, IFileExplorerViewModel
	{
		private readonly IDataController _controller;
		private readonly ProjectFileImageProvider _imageProvider;
		private readonly IApplicationDispatcher _applicationDispatcher;
		/// <summary>
		/// Holds each folder's own files only, not its descendants'. The same model instances are
		/// reused on every refresh, so review names set on them carry over.
		/// </summary>
		private IDictionary<Folder, IList<ProjectFileModel>> _gridData = new Dictionary<Folder, IList<ProjectFileModel>>();

		public FileExplorerViewModel(IProject project, IDataController controller, IApplicationDispatcher applicationDispatcher)
		{
			Project = project;
			_imageProvider = new ProjectFileImageProvider();
			_applicationDispatcher = applicationDispatcher;
			_controller = controller;
			// The controller gets the project before folders load, because FileData, which
			// supplies the root folders, comes from the controller.
			_controller.Project = project;
			ContextMenuItemsSource = new ObservableCollection<MenuItem>();

			LoadCommands();

			// Runs last: selecting a folder here triggers a refresh, which needs the commands, the
			// context menu and the filled cache.
			LoadFolders();
		}

		public IProject Project { get; set; }

		public ObservableCollection<ProjectFileModel> ProjectFiles
		{
			get => Get<ObservableCollection<ProjectFileModel>>(() => ProjectFiles);

			set => Set(() => ProjectFiles, value);
		}

		public ObservableCollection<MenuItem> ContextMenuItemsSource { get; private set; }

		public ProjectFileModel SelectedProjectFile
		{
			get => Get<ProjectFileModel>(() => SelectedProjectFile);

			set
			{
				Set(() => SelectedProjectFile, value);
			}
		}

		public ObservableCollection<Folder> ProjectFolders
		{
			get => Get<ObservableCollection<Folder>>(() => ProjectFolders);

			set => Set(() => ProjectFolders, value);
		}

		public Folder SelectedFolder
		{
			get => Get<Folder>(() => SelectedFolder);

			set
			{
				// The grid is rebuilt and the controller informed only when Set reports a change,
				// so reselecting the same folder does nothing.
				if (Set(() => SelectedFolder, value))
				{
					RefreshList();
					_controller.SelectedFolder = value;
				}
			}
		}

		public bool IncludeSubfolders
		{
			get => Get<bool>(() => IncludeSubfolders);

			set
			{
				if (Set(() => IncludeSubfolders, value))
				{
					// Toggling rebuilds the list from the cached models of the current folder,
					// with or without its descendants.
					IncludeChildEntries(value, SelectedFolder);
				}
			}
		}

		public IInterimFileData FileData => _controller.FileData;

		public ICommand AddSpecificItemCommand { get; set; }

		public ICommand AddItemsFromFolderCommand { get; set; }

		public ICommand RemoveSelectedItemCommand { get; set; }

		public ICommand RemoveAllItemsCommand { get; set; }

		public ICommand ProjectFolderSelectionCommand { get; set; }

		/// <summary>
		/// A new list is built on every read, so each item picks up whatever command instance the
		/// property holds at that moment.
		/// </summary>
		public IList<MenuControlCommandModel> AddCommands => new List<MenuControlCommandModel>
		{
			new MenuControlCommandModel
			{
				Command = AddSpecificItemCommand,
				IsFor = IsFor.Active,
				CommandName = StringResources.FileExplorer_AddSpecificDocumentDropDown,
				Icon = new System.Windows.Media.DrawingImage()
			},
			new MenuControlCommandModel
			{
				Command = AddItemsFromFolderCommand,
				IsFor = IsFor.Active,
				CommandName = StringResources.FileExplorer_AddDocumentsFromFolder,
				Icon = new System.Windows.Media.DrawingImage()
			}
		};

		public IList<MenuControlCommandModel> RemoveCommands => new List<MenuControlCommandModel>
		{
			new MenuControlCommandModel
			{
				Command = RemoveSelectedItemCommand,
				IsFor = IsFor.Active,
				CommandName = StringResources.FileExplorer_SelectedDocument,
				Icon = new System.Windows.Media.DrawingImage()
			},
			new MenuControlCommandModel
			{
				Command = RemoveAllItemsCommand,
				IsFor = IsFor.Active,
				CommandName = StringResources.FileExplorer_AllDocuments,
				Icon = new System.Windows.Media.DrawingImage()
			}
		};

		private void LoadCommands()
		{
			// Bound to the tree's selection change; the arguments are inspected in
			// OnProjectFoldersChanged.
			ProjectFolderSelectionCommand = new IMV.DelegateCommand<EventArgs>(OnProjectFoldersChanged, args => true);
			AddSpecificItemCommand = new RelayCommand(OnAddSpecfic, AddSpecificItemCommandCanExecute);
			AddItemsFromFolderCommand = new RelayCommand(OnAddFromFolder, () => true);
			RemoveSelectedItemCommand = new RelayCommand(OnRemoveSelected, RemoveSelectedItemCommandCanExecute);
			// Remove-all is enabled when any listed file already has a review document.
			RemoveAllItemsCommand = new RelayCommand(OnRemoveAll, () => ProjectFiles != null && ProjectFiles.Any(file => !string.IsNullOrEmpty(file?.ReviewFileName)));
			// Runs through the dispatcher because it creates WPF MenuItem and Image objects.
			_applicationDispatcher.Invoke(() => LoadContextMenu());
		}

		/// <summary>
		/// Adding is allowed only for a selected file without a review document; removing (next
		/// line) only for one that has one.
		/// </summary>
		private bool AddSpecificItemCommandCanExecute() => SelectedProjectFile != null ? string.IsNullOrEmpty(SelectedProjectFile?.ReviewFileName) : false;

		private bool RemoveSelectedItemCommandCanExecute() => SelectedProjectFile != null ? !string.IsNullOrEmpty(SelectedProjectFile?.ReviewFileName) : false;

		private void LoadContextMenu()
		{
			// Cleared and refilled in place, because every ProjectFileModel holds a reference to
			// this same collection.
			ContextMenuItemsSource.Clear();
			var addFiles = new Image { Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/Garletor.TranslationStudio.Common;component/Resources/AddProjectFiles.ico")) };
			var removeReviewDocument = new Image { Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/Garletor.TranslationStudio.Common;component/Resources/document_delete.ico")) };
			ContextMenuItemsSource.Add(new MenuItem { Header = StringResources.FileExplorer_AddSpecificDocument, Command = AddSpecificItemCommand, CommandParameter = false, Icon = addFiles });
			ContextMenuItemsSource.Add(new MenuItem { Header = StringResources.FileExplorer_RemoveReviewDocument, Command = RemoveSelectedItemCommand, CommandParameter = false, Icon = removeReviewDocument });
		}

		private void OnProjectFoldersChanged(EventArgs args)
		{
			if (args is RoutedPropertyChangedEventArgs<object> eventArgs)
			{
				// Selections whose new value is not a Folder are ignored.
				if (eventArgs.NewValue is Folder selectedFolder)
				{
					SelectedFolder = selectedFolder;
				}
			}
		}

		private void OnAddSpecfic()
		{
			_controller.AddSpecificFile(SelectedFolder, SelectedProjectFile);
			RefreshList();
		}

		private void OnAddFromFolder()
		{
			// The files already chosen in FileData are passed to the controller, and the grid is
			// then updated from the resulting mappings.
			_controller.AddFilesFromFolder(FileData.SelectedFiles);
			UpdateGridWithAddedFolder();
			RefreshList();
		}

		private void OnRemoveSelected()
		{
			_controller.RemoveSelectedReviewDocument(SelectedProjectFile);
			RefreshList();
		}

		private void OnRemoveAll()
		{
			_controller.RemoveAllMappingsFromProject();
			RefreshList();
		}

		private void SaveChildren(Folder folder)
		{
			// Depth-first, so every folder in the tree gets a cache entry before any folder is
			// selected.
			SaveEntry(folder);
			if (folder.Children.Any())
			{
				foreach (Folder child in folder.Children)
				{
					SaveChildren(child);
				}
			}
		}

		private void SaveEntry(Folder folder)
		{
			List<IProjectFile> files = folder.GetFiles(false);
			// Overwrites ProjectFiles on every call, so after loading it holds the last folder
			// visited until a folder is selected. If a folder is seen twice, the first list it got
			// is kept.
			ProjectFiles = new ObservableCollection<ProjectFileModel>(files.Select(file => new ProjectFileModel
			{
				ProjectFile = file,
				ProjectFileTypeIcon = _imageProvider.GetImageSource(file),
				ContextMenuItemsSource = ContextMenuItemsSource
			}));
			if (!_gridData.ContainsKey(folder))
			{
				_gridData.Add(folder, ProjectFiles);
			}
		}

		private void LoadFolders()
		{
			ProjectFolders = new ObservableCollection<Folder>(FileData.GetRootFolders());
			foreach (Folder folder in ProjectFolders)
			{
				SaveChildren(folder);
			}
			// First throws when there are no root folders. The setter refreshes the grid, and
			// setting IncludeSubfolders then adds descendants if the value changed. The first
			// listed file, or null, is preselected.
			SelectedFolder = ProjectFolders.First();
			SelectedFolder.IsSelected = true;
			IncludeSubfolders = true;
			SelectedProjectFile = ProjectFiles.FirstOrDefault();
		}

		private void UpdateGridWithAddedFolder()
		{
			foreach (ProjectFileModel file in ProjectFiles)
			{
				// A mapped file shows only the review file's name and reuses its project file
				// icon. Each matching file becomes the selection, so the last match wins. Unmapped
				// files are cleared.
				if (FileData.FileMappingItems.Any(fileMappingItem => fileMappingItem.Guid.Equals(file.ProjectFile.Guid)))
				{
					var item = FileData.FileMappingItems.First(aa => aa.Guid.Equals(file.ProjectFile.Guid));
					file.ReviewFileName = Path.GetFileName(item.ReviewFileFullPath);
					file.ReviewFileIcon = file.ProjectFileTypeIcon;
					SelectedProjectFile = file;
				}
				else
				{
					file.ReviewFileName = string.Empty;
					file.ReviewFileIcon = null;
				}
			}
		}

		private void RefreshList()
		{
			IncludeChildEntries(IncludeSubfolders, SelectedFolder);
			UpdateGridWithAddedFolder();
		}

		private void IncludeChildEntries(bool value, Folder selectedFolder)
		{
			List<ProjectFileModel> temp = new List<ProjectFileModel>();
			UpdateChildren(value, selectedFolder, temp);
			// The property is set to null before the new collection is assigned.
			ProjectFiles = null;
			ProjectFiles = new ObservableCollection<ProjectFileModel>(temp);
		}

		private void UpdateChildren(bool value, Folder selectedFolder, List<ProjectFileModel> temp)
		{
			// Throws KeyNotFoundException for a folder that was not cached from the root folders
			// at load.
			temp.AddRange(_gridData[selectedFolder]);
			if (value)
			{
				foreach (Folder child in selectedFolder.Children)
				{
					UpdateChildren(value, child, temp);
				}
			}
		}

		public void Dispose()
		{
			// After this, any refresh would fail, since the cache it reads is gone.
			_gridData = null;
			GC.SuppressFinalize(this);
		}
	}
}
