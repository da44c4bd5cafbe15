/*
 * Contract for building and maintaining the tree of project directories. It creates the root and
 * child folders, decides whether the folder list needs refreshing against a root folder, and
 * tracks and removes the selected directory.
 */
using System.Collections.Generic;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Interfaces
{
    public interface IProjectFolderService
    {
		ProjectDirectory CreateRootProjectDirectory();

        bool ShouldRefreshProjectFolders(List<ProjectFolder> projectFolders, Folder rootFolder);

        List<ProjectFolder> CreateProjectFolders(ProjectFolder projectDirectory);

        /// <summary>
        /// Written by ProjectFolderSelectionCommand and read by RemoveFolderCommand.
        /// </summary>
        ProjectDirectory SelectedProjectDirectory { get; set; }

        void RemoveDirectory(ProjectDirectory projectDirect);

        System.Collections.Generic.IList<ProjectDirectory> GetProjectDirectories();
    }
}
