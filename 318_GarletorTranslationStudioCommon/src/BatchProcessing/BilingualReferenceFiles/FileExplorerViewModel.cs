/*
 * Builds a folder tree of project files for each target language and shows a grid of bilingual
 * reference file models for the selected folder, with commands that add or remove reference files
 * through an IFilesController. LoadData gets the root folders from Initialize, which makes one for
 * each target language that has files. It then caches a model list for every folder in _gridData
 * through SaveChildren. Selecting a folder or toggling IncludeSubfolders rebuilds ProjectFiles
 * from that cache, and each command refreshes the "(with/total)" folder labels. Project must be
 * set before LoadData, because Initialize reads its languages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Windows.Media;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
	public class FileExplorerViewModel : ViewModelBase
	{
		/// <summary>
		/// Model lists cached per folder, keyed by Folder and filled once in SaveEntry, so the same
		/// model objects are reused on every folder switch and CanRemoveAll can scan all of them.
		/// </summary>
		private readonly Dictionary<Folder, IList<BilingualProjectFileModel>> _gridData;
		private readonly ProjectFileImageProvider _imageProvider;

		/// <summary>
		/// Built lazily by Initialize; null or empty means it is rebuilt on the next RootFolders
		/// access.
		/// </summary>
		private List<Folder> _rootFolders;
		/// <summary>
		/// Optional set of files to show; null or empty means every project file of the source
		/// language is used.
		/// </summary>
		private List<ITranslatableFile> _workFiles;

		private IProject _project;
		private readonly IFilesController _filesController;

		public FileExplorerViewModel(IFilesController filesController)
		{
			_gridData = new Dictionary<Folder, IList<BilingualProjectFileModel>>();
			_imageProvider = new ProjectFileImageProvider();

			LoadCommands();

			_filesController = filesController;
		}

		public IProject Project
		{
			get { return _project; }
			// The value is also pushed into the controller's FileData, so the add and remove
			// commands work on the same project.
			set
			{
				_project = value;
				_filesController.FileData.Project = value;
			}
		}

		public ObservableCollection<BilingualProjectFileModel> ProjectFiles
		{
			get { return Get(() => ProjectFiles); }
			set { Set(() => ProjectFiles, value); }
		}

		public IEnumerable SelectedProjectFiles
		{
			get { return Get(() => SelectedProjectFiles); }
			set { Set(() => SelectedProjectFiles, value); }
		}

		public ObservableCollection<Folder> ProjectFolders
		{
			get { return Get(() => ProjectFolders); }
			set { Set(() => ProjectFolders, value); }
		}

		public Folder SelectedFolder
		{
			get { return Get(() => SelectedFolder); }
			set
			{
				// Set returns true only when the value changes, so reselecting the current folder
				// does not rebuild the grid.
				if (Set(() => SelectedFolder, value))
				{
					if (value != null)
					{
						// A null folder skips the rebuild, but RefreshList still recounts the
						// labels on the current list.
						IncludeChildEntries(IncludeSubfolders, value);
					}

					RefreshList();
				}
			}
		}

		public bool IncludeSubfolders
		{
			get { return Get(() => IncludeSubfolders); }
			set
			{
				if (Set(() => IncludeSubfolders, value))
				{
					// Rebuilds the grid for the current folder, adding or dropping the rows of its
					// subfolders.
					IncludeChildEntries(value, SelectedFolder);
				}
			}
		}

		public bool IsAddFromMapFileAvailable { get; set; }
		public bool IsRemoveAllFromProjectAvailable { get; set; }

		public ICommand AddSpecificItemCommand { get; set; }
		public ICommand AddItemsFromFolderCommand { get; set; }
		public ICommand AddItemsFromMapFileCommand { get; set; }
		public ICommand RemoveSelectedItemCommand { get; set; }
		public ICommand RemoveAllItemsCommand { get; set; }
		public ICommand ProjectFolderSelectionCommand { get; set; }

		public IList<MenuControlCommandModel> AddCommands
		{
			get
			{
				// A new list is built on every get, each entry with an empty DrawingImage as its
				// icon.
				return new List<MenuControlCommandModel>
				{
					new MenuControlCommandModel
					{
						Command = AddItemsFromFolderCommand,
						IsFor = IsFor.SangMetalWarrior,
						CommandName = StringResources.PerfectMatchBatchTask_AddMatchingFromFolder_Button,
						Icon = new DrawingImage()
					},
					new MenuControlCommandModel
					{
						Command = AddSpecificItemCommand,
						IsFor = IsFor.SangMetalWarrior,
						CommandName = StringResources.PerfectMatchBatchTask_AddSpecificFile_Button,
						Icon = new DrawingImage()
					},
					new MenuControlCommandModel
					{
						Command = AddItemsFromMapFileCommand,
						IsFor = IsFor.SangMetalWarrior,
						CommandName = StringResources.PerfectMatchBatchTask_AddFromMapFile_Button,
						Icon = new DrawingImage()
					},
				};
			}
		}

		public IList<MenuControlCommandModel> RemoveCommands
		{
			get
			{
				return new List<MenuControlCommandModel>
				{
					new MenuControlCommandModel
					{
						Command = RemoveSelectedItemCommand,
						IsFor = IsFor.SangMetalWarrior,
						CommandName = StringResources.PerfectMatchBatchTask_RemoveSpecificFile_Button,
						Icon = new DrawingImage()
					},
					new MenuControlCommandModel
					{
						Command = RemoveAllItemsCommand,
						IsFor = IsFor.SangMetalWarrior,
						CommandName = StringResources.PerfectMatchBatchTask_RemoveAllFiles_Button,
						Icon = new DrawingImage()
					},
				};
			}
		}

		public void LoadData(bool firstTimeShow, List<ITranslatableFile> translatableFiles = null)
		{
			// On a later show the cache and root folders are dropped, so Initialize runs again
			// with the new translatableFiles. On the first show, existing root folders are kept.
			if (!firstTimeShow)
			{
				_rootFolders = null;
				_gridData.Clear();
			}

			_workFiles = translatableFiles;

			// Reading RootFolders runs Initialize when no root folders exist yet.
			ProjectFolders = new ObservableCollection<Folder>(RootFolders);

			foreach (Folder folder in ProjectFolders)
			{
				SaveChildren(folder);
			}

			// Clearing first makes the next assignment count as a change even if the first folder
			// equals the old selection, so the grid is always rebuilt. First() requires at least
			// one root folder.
			SelectedFolder = null;
			SelectedFolder = ProjectFolders.First();
			SelectedFolder.IsSelected = true;
		}

		/// <summary>
		/// Depth-first, so a folder is cached before its children.
		/// </summary>
		private void SaveChildren(Folder folder)
		{
			SaveEntry(folder);

			foreach (Folder child in folder.Children)
			{
				SaveChildren(child);
			}
		}

		private void SaveEntry(Folder folder)
		{
			List<IProjectFile> filesList = folder.GetFiles(false);
			// The root's Tag holds the ISO abbreviation set in Initialize, so every folder uses
			// its language root's language.
			var folderLanguage = new Language(folder.Root.Tag as string);

			// This also assigns ProjectFiles as a side effect. After LoadData's loop it holds the
			// last folder's list until SelectedFolder rebuilds it.
			ProjectFiles = new ObservableCollection<BilingualProjectFileModel>(filesList
				.Select(file => new BilingualProjectFileModel(folderLanguage, file)
				{
					ProjectFileTypeIcon = _imageProvider.GetImageSource(file)
				}));

			// The first list stored for a folder wins, so later calls do not replace the cached
			// models.
			if (!_gridData.ContainsKey(folder))
			{
				_gridData.Add(folder, ProjectFiles);
			}
		}

		private List<Folder> RootFolders
		{
			get
			{
				if (_rootFolders == null || !_rootFolders.Any())
				{
					Initialize();
				}

				return _rootFolders;
			}
		}

		private void Initialize()
		{
			// The root folders are the target languages
			_rootFolders = new List<Folder>();

			// Languages with no files are skipped, so they get no root folder.
			foreach (Language targetLanguage in Project.TargetLanguages)
			{
				List<IProjectFile> files = GetWorkProjectFiles(Project.SourceLanguage, targetLanguage);

				if (files == null || files.FirstOrDefault() == null)
				{
					continue;
				}

				Folder folder = Folder.CreateFileStructure(files.ToArray(), targetLanguage.DisplayName);
				folder.Tag = targetLanguage.IsoAbbreviation;
				_rootFolders.Add(folder);
			}

			// _rootFolders is already non-null here, so the parameterless UpdateBilingualCounts
			// does not re-enter Initialize.
			UpdateBilingualCounts();
		}

		/// <summary>
		/// Recounts the labels and notifies each model, so the grid rereads the reference names
		/// after the controller has changed them.
		/// </summary>
		private void RefreshList()
		{
			UpdateBilingualCounts();

			foreach (BilingualProjectFileModel model in ProjectFiles)
			{
				model.RaisePropertyChanged();
			}
		}

		/// <summary>
		/// For example, a folder with 2 files and a subfolder with 3 gives 5 rows when value is
		/// true and 2 when it is false. ProjectFiles is nulled first so the binding sees a change,
		/// and the first row is then preselected.
		/// </summary>
		private void IncludeChildEntries(bool value, Folder selectedFolder)
		{
			var temp = new List<BilingualProjectFileModel>();
			UpdateChildren(value, selectedFolder, temp);

			ProjectFiles = null;
			ProjectFiles = new ObservableCollection<BilingualProjectFileModel>(temp);
			SelectedProjectFiles = ProjectFiles != null && ProjectFiles.Any()
				? new List<BilingualProjectFileModel> { ProjectFiles.First() }
				: null;
		}

		private void UpdateChildren(bool value, Folder selectedFolder, List<BilingualProjectFileModel> temp)
		{
			// The folder must already be cached by LoadData, otherwise the indexer throws.
			temp.AddRange(_gridData[selectedFolder]);

			if (value)
			{
				foreach (Folder child in selectedFolder.Children)
				{
					UpdateChildren(value, child, temp);
				}
			}
		}

		/// <summary>
		/// Handles three cases. With no work files, it returns all project files of the source
		/// language. If every work file is a source file, the whole list is returned for each
		/// target language. Otherwise it keeps the source files plus the target files of this
		/// language, maps the source entries to SourceLanguageFile, and the Union drops duplicates.
		/// </summary>
		private List<IProjectFile> GetWorkProjectFiles(Language sourceLanguage, Language targetLanguage)
		{
			if (_workFiles == null || !_workFiles.Any())
			{
				return Project.GetProjectFiles(sourceLanguage).ToList();
			}

			if(_workFiles.FirstOrDefault(tf => !tf.IsSource) == null)
			{
				return _workFiles.Cast<IProjectFile>().ToList();
			}

			IEnumerable<ITranslatableFile> files = _workFiles.Where(file => file.IsSource || Equals(file.Language, targetLanguage));

			return files.Where(file => file.IsSource).Select(file => file.SourceLanguageFile).Cast<IProjectFile>()
			.Union(files.Where(file => !file.IsSource).Cast<IProjectFile>()).ToList();
		}

		/// <summary>
		/// Child counts are collected first and added to this folder's own, so each label is
		/// cumulative. For example, a child at (1/2) plus two of three own files with references
		/// gives (3/5).
		/// </summary>
		private void UpdateBilingualCounts(Folder folder, ref int with, ref int total)
		{
			var localWith = 0;
			var localTotal = 0;

			foreach (Folder childFolder in folder.GetFolders())
			{
				UpdateBilingualCounts(childFolder, ref localWith, ref localTotal);
			}

			var folderLanguage = new Language(folder.Root.Tag as string);

			foreach (IProjectFile projectFile in folder.GetFiles())
			{
				var translatableFile = projectFile as ITranslatableFile;

				if (translatableFile == null)
				{
					continue;
				}

				// Every translatable file counts toward the total, even one in another target
				// language that cannot count as "with".
				localTotal++;

				if (!translatableFile.IsSource && !projectFile.Language.Equals(folderLanguage))
				{
					continue;
				}

				if (translatableFile.GetBilingualReferenceFile(folderLanguage) != null)
				{
					localWith++;
				}
			}

			string labelText = string.Format("({0}/{1})", localWith, localTotal);

			// Skips the assignment when the text is unchanged.
			if (folder.LabelText != labelText)
			{
				folder.LabelText = labelText;
			}

			with += localWith;
			total += localTotal;
		}

		private void UpdateBilingualCounts()
		{
			// When called from Initialize with an empty list, the ?? keeps that list instead of
			// calling RootFolders, which would run Initialize again.
			foreach (Folder folder in _rootFolders ?? RootFolders)
			{
				int with = 0;
				int total = 0;
				UpdateBilingualCounts(folder, ref with, ref total);
			}
		}

		private void LoadCommands()
		{
			// Bound to the tree's selection change. Only RoutedPropertyChangedEventArgs<object>
			// carries the new folder.
			ProjectFolderSelectionCommand = new DelegateCommand<EventArgs>(OnProjectFoldersChanged, args => true);

			AddSpecificItemCommand = new RelayCommand(OnAddSpecific, CanAddSpecific);
			AddItemsFromFolderCommand = new RelayCommand(OnAddFromFolder, () => true);
			AddItemsFromMapFileCommand = new RelayCommand(OnAddFromMapFile, CanAddFromMapFile);
			RemoveSelectedItemCommand = new RelayCommand(OnRemoveSelected, CanRemoveSelected);
			RemoveAllItemsCommand = new RelayCommand(OnRemoveAll, CanRemoveAll);
		}

		private void OnProjectFoldersChanged(EventArgs args)
		{
			var newFolderArgs = args as System.Windows.RoutedPropertyChangedEventArgs<object>;
			if (newFolderArgs != null)
			{
				SelectedFolder = newFolderArgs.NewValue as Folder;
			}
		}

		private void OnAddSpecific()
		{
			var projectFiles = SelectedProjectFiles.Cast<BilingualProjectFileModel>().Select(pf => pf.ProjectFile).ToList();
			// Uses the language of the selected folder's root, or a default Language when nothing
			// is selected.
			var language = SelectedFolder != null ? new Language(SelectedFolder.Root.Tag as string) : new Language();
			_filesController.AddFiles(language, false, projectFiles);

			RefreshList();
		}

		private bool CanAddSpecific()
		{
			IEnumerable<BilingualProjectFileModel> selected = SelectedProjectFiles?.Cast<BilingualProjectFileModel>();

			// Enabled only for exactly one selected row that has no reference file. Take(2) stops
			// the count early on large selections.
			return selected != null && selected.Take(2).Count() == 1 && string.IsNullOrEmpty(selected.First().BilingualReferenceFileName);
		}

		private void OnAddFromFolder()
		{
			_filesController.AddFilesFromFolder(null);
			RefreshList();
		}

		private void OnAddFromMapFile()
		{
			_filesController.AddFilesFromMapFile(SelectedFolder);
			RefreshList();
		}

		private bool CanAddFromMapFile()
		{
			IEnumerable<BilingualProjectFileModel> sourcesWithoutReferences = ProjectFiles?.Cast<BilingualProjectFileModel>().Where(pf => string.IsNullOrEmpty(pf.BilingualReferenceFileName));

			// Enabled only on a root language folder, when the flag is set and at least one
			// visible row lacks a reference file.
			return IsAddFromMapFileAvailable && sourcesWithoutReferences != null && sourcesWithoutReferences.Any() && SelectedFolder != null && SelectedFolder.Parent == null;
		}

		private void OnRemoveSelected()
		{
			var projectFiles = SelectedProjectFiles.Cast<BilingualProjectFileModel>().Select(pf => pf.ProjectFile).ToList();
			var language = SelectedFolder != null ? new Language(SelectedFolder.Root.Tag as string) : new Language();
			_filesController.RemoveSelectedBilingualReferenceFiles(language, projectFiles);

			RefreshList();
		}

		private bool CanRemoveSelected()
		{
			// Enabled when any selected row already has a reference file.
			return SelectedProjectFiles != null && SelectedProjectFiles.Cast<BilingualProjectFileModel>().Any(pf => !string.IsNullOrEmpty(pf.BilingualReferenceFileName));
		}

		private void OnRemoveAll()
		{
			_filesController.RemoveAllBilingualReferenceFiles();

			RefreshList();
		}

		private bool CanRemoveAll()
		{
			if (!IsRemoveAllFromProjectAvailable)
			{
				return false;
			}

			// Scans the cached models of every folder, not just the visible rows, and stops at the
			// first reference file it finds.
			foreach (IList<BilingualProjectFileModel> collection in _gridData.Values)
			{
				foreach (BilingualProjectFileModel file in collection)
				{
					if (!string.IsNullOrEmpty(file.BilingualReferenceFileName))
					{
						return true;
					}
				}
			}

			return false;
		}
	}
}
