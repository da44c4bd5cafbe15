using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel
{
	/// <summary>
	/// Preview page of the project package wizard: the packages the options page split the files into, each a tree of
	/// its files' folders, with the files of the folder picked. Files and folders move between packages (dragged in the
	/// view); each package is sent to a user for a task (a manual task template of the project's provider), with a due
	/// date and a comment.
	/// </summary>
	public class PreviewViewModel : AbstractWizardPageViewModel<ICreateProjectPackageWizardData>
	{
		private readonly IMessageService _messageService;
		private IPackageFolderModel _selectedFolder;

		public PreviewViewModel(IMessageService messageService, IIconsProvider iconsProvider)
		{
			PageTitle = StringResources.CreateProjectpackageWizard_PreviewPage_Name;
			PageDescription = StringResources.CreateProjectpackageWizard_PreviewPage_Description;
			Icon = (System.Windows.Media.ImageSource)iconsProvider.PackageIcons[ActionNames.Create_Project_Package.ToString()];
			_messageService = messageService;
			PackageFolders = new ObservableCollection<IPackageFolderModel>();
			Files = new ObservableCollection<ICreatePackageFileItem>();
		}

		public override string HelpId => "Create_Project_Package_Wizard_Review_Project_Packages";

		/// <summary>The root folder of each package.</summary>
		public ObservableCollection<IPackageFolderModel> PackageFolders { get; }

		/// <summary>The package files of the folder picked, those of its subfolders too.</summary>
		public ObservableCollection<ICreatePackageFileItem> Files { get; }

		public IUser[] Users => _model?.Project.ProjectsProvider.Users ?? new IUser[0];

		public IManualTaskTemplate[] TaskTemplates => _model?.Project.ProjectsProvider.Workflow.ManualTaskTemplates ?? new IManualTaskTemplate[0];

		/// <summary>The folder picked in the tree (a package's root folder picks the whole package).</summary>
		public IPackageFolderModel SelectedFolder
		{
			get => _selectedFolder;
			set
			{
				_selectedFolder = value;
				OnPropertyChanged(nameof(SelectedFolder));
				OnPropertyChanged(nameof(SelectedPackage));
				ShowFiles();
			}
		}

		/// <summary>The package of the folder picked, whose user, task, due date and comment the page edits.</summary>
		public IProjectPackageData SelectedPackage => _selectedFolder?.PackageData;

		public override void OnShow(bool navigatesForward)
		{
			base.OnShow(navigatesForward);
			// Every package gets a task and a user to start from: the provider's first task template and the user it is
			// assigned to, where none was picked yet.
			foreach (var package in _model.Packages)
			{
				package.ManualTaskTemplate = package.ManualTaskTemplate ?? TaskTemplates.FirstOrDefault();
				package.AssignToUser = package.AssignToUser ?? Users.FirstOrDefault();
			}
			BuildFolders(null);
		}

		/// <summary>
		/// Every package needs files, a user and a task; their names are made unique among the package files of the
		/// target folder.
		/// </summary>
		public override bool Submit()
		{
			var packages = _model.Packages.Where(package => package.TaskFiles.Any()).ToList();
			if (packages.Count == 0)
			{
				_messageService.ShowError(StringResources.CreateProjectPackageWizard_PreviewPage_NoPackages);
				return false;
			}
			var incomplete = packages.FirstOrDefault(package => package.AssignToUser == null || package.ManualTaskTemplate == null);
			if (incomplete != null)
			{
				_messageService.ShowError(string.Format(StringResources.CreateProjectPackageWizard_PreviewPage_PackageNeedsUserAndTask, incomplete.Name));
				return false;
			}

			// Packages left empty by the moves are not made.
			_model.Packages.RemoveAll(package => !package.TaskFiles.Any());
			_model.EnsureUniquePackageNames();
			return true;
		}

		/// <summary>Moves package files (dragged rows of the files list) from one package to another.</summary>
		public void MoveFiles(IEnumerable<IProjectPackageFileData> files, IProjectPackageData sourcePackage, IProjectPackageData targetPackage)
		{
			if (sourcePackage == targetPackage)
			{
				return;
			}
			foreach (var file in files.ToList())
			{
				sourcePackage.TaskFiles.Remove(file);
				targetPackage.TaskFiles.Add(file);
			}
			BuildFolders(sourcePackage);
		}

		/// <summary>Moves the package files of a folder, and of its subfolders, from one package to another.</summary>
		public void MoveFolder(IProjectFolder folder, IProjectPackageData sourcePackage, IProjectPackageData targetPackage)
		{
			var inFolder = new HashSet<Guid>(folder.AllFiles.Select(file => file.Guid));
			MoveFiles(sourcePackage.TaskFiles.Where(file => inFolder.Contains(file.ProjectFile.Guid)), sourcePackage, targetPackage);
		}

		/// <summary>Builds each package's folder tree again, the folder picked at the root of the package given.</summary>
		private void BuildFolders(IProjectPackageData selectPackage)
		{
			PackageFolders.Clear();
			foreach (var package in _model.Packages)
			{
				var root = Folder.CreateFileStructure(package.TaskFiles.Select(file => file.ProjectFile).ToArray(), package.Name);
				PackageFolders.Add(CreateFolderModel(root, package, null, null));
			}
			SelectedFolder = PackageFolders.FirstOrDefault(folder => folder.PackageData == selectPackage) ?? PackageFolders.FirstOrDefault();
		}

		private IPackageFolderModel CreateFolderModel(Folder folder, IProjectPackageData package, IPackageFolderModel parent, IPackageFolderModel root)
		{
			var model = new PackageFolderModel
			{
				Folder = folder,
				PackageData = package,
				Name = folder.Name,
				FullPath = folder.FullPath,
				IsRootFolder = parent == null,
				Parent = parent,
				SubFolders = new ObservableCollection<IPackageFolderModel>()
			};
			model.Root = root ?? model;
			model.Caption = model.IsRootFolder ? $"{folder.Name} ({package.TaskFiles.Count})" : folder.Name;
			model.ToolTip = model.IsRootFolder ? package.Name : folder.FullPath;
			foreach (var subfolder in folder.Children)
			{
				model.SubFolders.Add(CreateFolderModel(subfolder, package, model, model.Root));
			}
			// The tree picks a folder through its IsSelected.
			model.PropertyChanged += (sender, e) =>
			{
				if (e.PropertyName == nameof(IPackageFolderModel.IsSelected) && model.IsSelected)
				{
					SelectedFolder = model;
				}
			};
			return model;
		}

		private void ShowFiles()
		{
			Files.Clear();
			if (_selectedFolder == null)
			{
				return;
			}
			var inFolder = new HashSet<Guid>(_selectedFolder.Folder.AllFiles.Select(file => file.Guid));
			foreach (var file in _selectedFolder.PackageData.TaskFiles.Where(file => inFolder.Contains(file.ProjectFile.Guid)))
			{
				Files.Add(new CreatePackageFileItem(file.ProjectFile, file));
			}
		}
	}
}
