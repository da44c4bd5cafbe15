/*
 * Builds a flat list of the folders under a project's first root folder. It wraps the root in a
 * selected, expanded ProjectDirectory named after the project. It then adds a child directory for
 * each subfolder whose path is not a project file path, recursing through every level. Finally it
 * walks the resulting tree depth first and collects each directory's Folder, with the root first.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.Files;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.Helpers
{
    public class ProjectLanguageFoldersStructure : IProjectLanguageFoldersStructure
    {
        public List<Folder> CreateLanguageFolderStructure(ProjectFileData projectFileData)
        {
            // Only the first root folder is used; any others are ignored.
            var rootFolder = projectFileData.GetRootFolders()[0];
            var rootProjectFolder = CreateRootProjectDirectory(rootFolder, projectFileData.Project.Name);
            var folders = CreateProjectFolders(rootProjectFolder);
            var returnedFolders = new List<Folder>();
            GetAllDirectoryFolders(folders as ProjectDirectory, returnedFolders);
            return returnedFolders;
        }

        private void GetAllDirectoryFolders(ProjectDirectory directory, List<Folder> allFolders)
        {
            // Stops at a node that is not a ProjectDirectory (the as-cast yields null) or has no
            // Folder, and skips that node's children too.
            if (directory?.Folder == null)
            {
                return;
            }

            allFolders.Add(directory.Folder);
            foreach (var item in directory.Items)
            {
                GetAllDirectoryFolders(item as ProjectDirectory, allFolders);
            }
        }

        /// <summary>
        /// Only top-level subfolders are filtered and added here; AddFolder then recurses into each
        /// one. Files are read once, non-recursively, for the filter.
        /// </summary>
        private ProjectFolder CreateProjectFolders(ProjectFolder projectDirectory)
        {
            var folders = projectDirectory.Folder?.GetFolders();

            if (folders != null && folders.Count > 0)
            {
                var files = projectDirectory.Folder.GetFiles(false);

                for (int i = 0, folderCount = folders.Count; i < folderCount; i++)
                {
                    if (IsFolder(folders[i], files))
                    {
                        AddFolder(projectDirectory as ProjectDirectory, folders[i]);
                    }
                }
            }

            return projectDirectory;
        }

        private ProjectDirectory CreateRootProjectDirectory(Folder rootFolder, string projectName)
        {
            var root = new ProjectDirectory()
            {
                Name = projectName,
                Folder = rootFolder,
                IsSelected = true,
                IsExpanded = true,
                IsRoot = true
            };

            return root;
        }

        private void AddFolder(ProjectDirectory parentDirectory, Folder folder)
        {
            if (folder == null)
            {
                return;
            }

            // Looks up an existing child by full path, so a folder reached twice is merged rather
            // than duplicated. Its subfolders are still visited again.
            var subProjectDirectory = parentDirectory.Items.Find(
                directory => Equals(directory.Folder.FullPath, folder.FullPath));

            if (subProjectDirectory == null)
            {
                var files = parentDirectory.Folder.GetFiles(false);
                if (IsFolder(folder, files))
                {
                    subProjectDirectory = new ProjectDirectory()
                    {
                        Name = folder.Name,
                        Folder = folder,
                        IsExpanded = true,
                        Parent = parentDirectory
                    };

                    parentDirectory.AddDirectoryItem(subProjectDirectory);
                }
            }

            // Reached when the folder matched a project file path; it and everything beneath it
            // are left out.
            if (subProjectDirectory == null)
            {
                return;
            }

            var subFolders = folder.GetFolders();

            foreach (var subFolder in subFolders)
            {
                AddFolder(subProjectDirectory, subFolder);
            }
        }

        private bool IsFolder(Folder folder, List<IProjectFile> files)
        {
            // A folder is excluded when a project file's FilenameInProject equals the folder's
            // full path with trailing backslashes removed. For example, folder "Docs\" is excluded
            // by a file named "Docs".
            return !files.Exists(a => a.FilenameInProject == folder.FullPath.TrimEnd('\\'));
        }
    }
}
