/*
 * Defines the service that the one-step wizard's commands and ProjectFile models call into. It
 * builds the project folder tree, tracks the selected directory and files, and removes, merges or
 * unmerges files. The three commands read the selection from this service and pass it straight
 * back to it.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.ViewModel;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Interfaces;

public interface IProjectFolderService
{
	ProjectDirectory CreateRootProjectDirectory();

	bool ShouldRefreshProjectFolders(List<ProjectFolder> projectFolders);

	List<ProjectFolder> CreateProjectFolders(ProjectFolder projectDirectory);

	bool IsFolder(Folder folder, List<IProjectFile> files);

	ProjectDirectory SelectedProjectDirectory { get; set; }

	IReadOnlyCollection<ProjectFile> ProjectFiles { get; set; }

	/// <summary>
	/// This property is read-only. The remove and merge commands hand this list back into
	/// RemoveProjectFiles and MergeProjectFiles.
	/// </summary>
	List<ProjectFile> SelectedProjectFiles { get; }

	void RemoveDirectory(ProjectDirectory projectDirect);

	void RemoveProjectFiles(List<ProjectFile> projectFiles);

	void MergeProjectFiles(List<ProjectFile> projectFiles);

	void RemoveFileFromMergedFile(ProjectFile projectFile);
}
