/*
 * Wraps a project API file as an observable model for the wizard's file list, exposing name, size,
 * file type, usage and selection for binding. On construction it maps the file role to a localized
 * usage string. When the wrapped file is a merged translatable file, it also wraps each child file
 * in its own ProjectFile that shares the same folder service, so nesting repeats at every level.
 * Removing a child from a merged file goes through the folder service, using the child currently
 * selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Garletor.Desktop.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.ViewModel;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model;

public class ProjectFile : ObservableObject
{
	private readonly ProjectFileImageProvider _imageProvider;
	private bool _isSelected;
	private string _usage;
	private bool _isMergedFile;
	private ProjectFile _selectedMergedProjectFile;
	/// <summary>
	/// This list is filled once by DetermineMergedFileInfo and stays empty for files that are not
	/// merged.
	/// </summary>
	private readonly List<ProjectFile> _childFiles = new();
	private readonly IProjectFolderService _projectFolderService;

	/// <summary>
	/// Holds the same three strings that GetLocalizableFileRole returns, so a known role selects
	/// one of these options.
	/// </summary>
	public List<string> FileUsageValues { get; } = new()
	{
		StringResources.OneStep_FileUsage_Translatable,
		StringResources.OneStep_FileUsage_Localizable,
		StringResources.OneStep_FileUsage_Reference
	};

	public ProjectFile(Garletor.ProjectApi.IProjectFile projectFile, IProjectFolderService projectFolderService)
	{
		_projectFolderService = projectFolderService;
		File = projectFile;
		RemoveMergedFileCommand = new DelegateCommand(RemoveMergedFile);

		_imageProvider = new ProjectFileImageProvider(projectFile);
		_isSelected = false;

		// A role outside the three known ones keeps its enum name, which then matches none of
		// FileUsageValues.
		_usage = GetLocalizableFileRole(projectFile.FileRole);

		// This must run after _projectFolderService is assigned, because each child wrapper is
		// built with it.
		DetermineMergedFileInfo();
	}

	private void DetermineMergedFileInfo()
	{
		var mergedProjectFile = File as Garletor.ProjectApi.IMergedTranslatableFile;

		_isMergedFile = File is Garletor.ProjectApi.IMergedTranslatableFile;

		if (IsMergedFile)
		{
			_childFiles.AddRange(mergedProjectFile.ChildFiles.Select(f => new ProjectFile(f, _projectFolderService)));
		}
	}

	public IShowMessageInWizard ShowMessageInWizard { get; set; }

	public DelegateCommand RemoveMergedFileCommand { get; }

	public Garletor.ProjectApi.IProjectFile File { get; }

	public ImageSource ImageSource => _imageProvider.GetImageSource();

	public string FileName => File.Filename;

	/// <summary>
	/// A null File is treated as size 0 before formatting.
	/// </summary>
	public string Size => FileSizeFormatter.FormatFileSize(File?.Size ?? 0);

	public string Usage
	{
		get => _usage;
		set
		{
			if (_usage == value)
			{
				return;
			}

			_usage = value;

			OnPropertyChanged(nameof(Usage));
			// FileType and FileTypeIdentifier are announced together with Usage, so bindings
			// re-read them whenever usage changes.
			OnPropertyChanged(nameof(FileType));
			OnPropertyChanged(nameof(FileTypeIdentifier));
		}
	}

	public bool IsSelected
	{
		get => _isSelected;
		set
		{
			if (_isSelected == value)
			{
				return;
			}

			_isSelected = value;
			OnPropertyChanged(nameof(IsSelected));
		}
	}

	/// <summary>
	/// Falls back to the no-filter-definition text when File or its FilterDefinition is null;
	/// FileTypeIdentifier below follows the same rule.
	/// </summary>
	public string FileType => 
		File?.FilterDefinition?.FileTypeInformation.FileTypeName.Content 
		?? Common.StringResources.FileListControl_NoFilterDefinition;

	public string FileTypeIdentifier => 
		File?.FilterDefinition?.FileTypeInformation.FileTypeDefinitionId.Id 
		?? Common.StringResources.FileListControl_NoFilterDefinition;

	public bool IsMergedFile => _isMergedFile;

	public List<ProjectFile> ChildFiles => _childFiles;

	public ProjectFile SelectedMergedFile
	{
		get => _selectedMergedProjectFile;
		set
		{
			if (_selectedMergedProjectFile == value)
			{
				return;
			}

			_selectedMergedProjectFile = value;
			OnPropertyChanged(nameof(SelectedMergedFile));
		}
	}

	private void RemoveMergedFile()
	{
		// This acts on SelectedMergedFile, so a child must be selected before the command runs.
		_projectFolderService.RemoveFileFromMergedFile(SelectedMergedFile);
	}

	/// <summary>
	/// For example, FileRole.Reference gives the Reference usage string, while any other value
	/// falls through to its ToString name.
	/// </summary>
	private static string GetLocalizableFileRole(Garletor.ProjectApi.FileRole fileRole) => fileRole switch
	{
		Garletor.ProjectApi.FileRole.Translatable => StringResources.OneStep_FileUsage_Translatable,
		Garletor.ProjectApi.FileRole.Localizable => StringResources.OneStep_FileUsage_Localizable,
		Garletor.ProjectApi.FileRole.Reference => StringResources.OneStep_FileUsage_Reference,
		_ => fileRole.ToString()
	};
}
