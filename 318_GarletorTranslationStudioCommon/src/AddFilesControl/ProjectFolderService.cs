/*
 * Builds the ProjectDirectory tree for a project's folders and tracks which node is selected.
 * CreateRootProjectDirectory, RemoveDirectory and ShouldRefreshProjectFolders read
 * _dataController, which only the first constructor sets; GetProjectDirectories reads _fileData,
 * which only the second sets. Trees are built by walking Files.Folder.GetFolders recursively. A
 * sub-folder whose path equals a project file's name is skipped, existing nodes are reused by full
 * path, and ItemsCount is filled from GetFiles(true). Setting SelectedProjectDirectory marks the
 * node selected and expanded, which opens its ancestors, and publishes
 * SelectedProjectDirectoryEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files.Interfaces;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public class ProjectFolderService : IProjectFolderService
    {
        private ProjectDirectory _projectDirectory;

        private readonly IEventAggregator _eventAggregator;
        private readonly IFileDataController _dataController;

        private readonly IProject _project;
        private readonly IFileData _fileData;

        public ProjectFolderService(IFileDataController dataController, IEventAggregator eventAggregator)
        {
            _dataController = dataController;
            _eventAggregator = eventAggregator;
        }

        public ProjectFolderService(IProject project, IFileData filedata, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _project = project;
            _fileData = filedata;
        }

        /// <summary>
        /// Assigning the same reference does nothing. Null is stored and published without touching
        /// any flags. The previously selected node's IsSelected is not cleared here.
        /// </summary>
        public ProjectDirectory SelectedProjectDirectory
        {
            get =>_projectDirectory;
            set
            {
                if (_projectDirectory == value)
                    return;

                _projectDirectory = value;

                if (_projectDirectory != null)
                {
                    _projectDirectory.IsSelected = true;
                    _projectDirectory.IsExpanded = true;
                }

                _eventAggregator.Publish(new SelectedProjectDirectoryEvent { SelectedProjectDirectory = _projectDirectory });
            }
        }

        /// <summary>
        /// Fills the given node in place: it sets ItemsCount, then adds each direct sub-folder that
        /// passes IsFolder, recursing through AddFolder. Because AddFolder reuses nodes matched by
        /// full path, calling this again on the same node adds no duplicates. The result is a
        /// one-item list holding the given node, ready to serve as the tree's root collection.
        /// </summary>
        public List<ProjectFolder> CreateProjectFolders(ProjectFolder projectDirectory)
        {
            var fileCount = projectDirectory.Folder?.GetFiles(true).Count;

            if (fileCount != null)
            {
                projectDirectory.ItemsCount = (int)fileCount;
            }

            Files.Folder folder = projectDirectory.Folder;
            var subFolders = folder?.GetFolders();

            if (subFolders != null && subFolders.Count > 0)
            {
                List<IProjectFile> files = folder.GetFiles(false);
                var count = subFolders.Count;

                for (int i = 0; i < count; i++)
                {
                    if (IsFolder(subFolders[i], files))
                    {
                        AddFolder(projectDirectory as ProjectDirectory, subFolders[i]);
                    }
                }
            }
            return new List<ProjectFolder> { projectDirectory };
        }

        public IList<ProjectDirectory> GetProjectDirectories()
        {
            // Creates one node per root folder, each selected, expanded and marked as root, named
            // by its DisplayName. No child nodes or counts are built here.
            List<Files.Folder> rootFolders = _fileData.GetRootFolders();
            List<ProjectDirectory> rootDirectories = new List<ProjectDirectory>();
            foreach (Files.Folder folder in rootFolders)
            {
                var projectDirectory = new ProjectDirectory
                {
                    Name = folder.DisplayName,
                    Folder = folder, 
                    IsSelected = true, 
                    IsExpanded = true,
                    IsRoot = true
                };
                rootDirectories.Add(projectDirectory);
            }
            return rootDirectories;
        }

        public ProjectDirectory CreateRootProjectDirectory()
        {
            // The root is named after the project and backed by the first root folder. An empty
            // root-folder list makes the [0] index throw ArgumentOutOfRangeException.
            return new ProjectDirectory
            {
                Name = _dataController.Project.Name,
                Folder = _dataController.FileData.GetRootFolders()[0],
                IsSelected = true,
                IsExpanded = true,
                IsRoot = true
            };
        }

        /// <summary>
        /// A null argument does nothing. The node leaves its parent's Items, and selection moves to
        /// the parent, only when the data controller reports the folder was removed.
        /// </summary>
        public void RemoveDirectory(ProjectDirectory projectDirectory)
        {
            if (projectDirectory == null)
                return;

            ProjectDirectory parentDirectory = projectDirectory.Parent as ProjectDirectory;

            if (_dataController.RemoveFolder(projectDirectory.Folder))
            {
                parentDirectory.Items.Remove(projectDirectory);
                SelectedProjectDirectory = parentDirectory;
            }
        }

        /// <summary>
        /// A folder is skipped when a file in the list has a FilenameInProject equal to the
        /// folder's FullPath with trailing backslashes trimmed. For example, a FullPath of
        /// "Docs\Guide\" becomes "Docs\Guide" and matches a file entry of that name. The match is
        /// exact and case-sensitive.
        /// </summary>
        private bool IsFolder(Files.Folder folder, List<IProjectFile> files)
        {
            return !files.Exists(a => a.FilenameInProject == folder.FullPath.TrimEnd('\\'));
        }

        /// <summary>
        /// Builds a fresh tree from rootFolder under a new root node and compares its flattened
        /// full paths with those of the displayed tree. For example, displayed [A, A\B] against
        /// fresh [A, A\C] has equal counts, but A\B is missing from the fresh list, so this returns
        /// true. The fresh root is created before the null checks, so the data controller must
        /// already have a root folder even when this returns false.
        /// </summary>
        public bool ShouldRefreshProjectFolders(List<ProjectFolder> projectFolders, Files.Folder rootFolder)
        {
            ProjectDirectory currentRootDirectory = CreateRootProjectDirectory();
            bool shouldRefresh = false;

            if (rootFolder == null || projectFolders == null)
            {
                return false;
            }

            var folderPaths =  GetProjectFolderPaths(rootFolder, currentRootDirectory);
            var currentFolderPaths = GetProjectFolderPaths(projectFolders);
            if (currentFolderPaths.Count != folderPaths.Count)
            {
                shouldRefresh = true;
            }
            else
            {
                foreach (var folderPath in currentFolderPaths)
                {
                    if (folderPaths.Exists(a => a == folderPath))
                    {
                        continue;
                    }
                    shouldRefresh = true;
                    break;
                }
            }

            return shouldRefresh;
        }

        /// <summary>
        /// Flattens each displayed node and its descendants into one list of full paths.
        /// </summary>
        private List<string> GetProjectFolderPaths(IEnumerable<ProjectFolder> projectFolders)
        {
            List<string> folderPaths = new List<string>();

            foreach (ProjectFolder projectFolder in projectFolders)
            {
                GetFolderPaths(projectFolder as ProjectDirectory, ref folderPaths);
            }
            return folderPaths;
        }

        /// <summary>
        /// Adds or updates the node for one folder under parentDirectory and recurses into the
        /// folder's children. A matching node is found by FullPath, so repeated passes refresh
        /// counts instead of duplicating nodes. A new node is created only when IsFolder accepts
        /// the folder against the parent's files. It gets Parent set, which IsExpanded propagation
        /// and RemoveDirectory rely on. Nodes for folders that no longer exist are not removed
        /// here; ShouldRefreshProjectFolders is what detects such differences.
        /// </summary>
        private void AddFolder(ProjectDirectory parentDirectory, Files.Folder folder)
        {
            if (folder == null)
            {
                return;
            }

            // Adding new subfolders
            ProjectDirectory subDirectory = parentDirectory.Items.Find(a => Object.Equals(a.Folder.FullPath, folder.FullPath));

            if (subDirectory == null)
            {
                //validation in case of excluded folders which contain files
                List<IProjectFile> files = parentDirectory.Folder.GetFiles(false);
                if (IsFolder(folder, files))
                {
                    subDirectory = new ProjectDirectory()
                    {
                        Name = folder.Name,
                        Folder = folder,
                        IsExpanded = true,
                        Parent = parentDirectory
                    };
                    parentDirectory.AddDirectoryItem(subDirectory);
                }
            }

            // The folder was rejected by IsFolder, so it and its sub-folders stay out of the tree.
            if (subDirectory == null)
            {
                return;
            }

            var fileCount = subDirectory.Folder?.GetFiles(true).Count;
            if (fileCount != null)
            {
                subDirectory.ItemsCount = (int)fileCount;
            }

            // Each child goes through the same path, so it is checked with IsFolder against
            // subDirectory's own files before being added.
            List<Files.Folder> childFolders = folder.GetFolders();          
            foreach (Files.Folder f in childFolders)
            {
                AddFolder(subDirectory, f);
            }
        }

  
        /// <summary>
        /// Adds paths in pre-order: this node's FullPath first, then each child's subtree in Items
        /// order.
        /// </summary>
        private void GetFolderPaths(ProjectDirectory folderDirectory, ref List<string> folderPaths)
        {
            folderPaths.Add(folderDirectory.Folder.FullPath);

            foreach (ProjectDirectory dir in folderDirectory.Items)
            {
                GetFolderPaths(dir, ref folderPaths);
            }
        }

        private List<string> GetProjectFolderPaths(Files.Folder projectFolder, ProjectDirectory projectDirectory)
        {
            var projectFolders = GetProjectFolders(projectFolder, projectDirectory);

            List<string> folderPaths = new List<string>();
            foreach (ProjectFolder folder in projectFolders)
            {
                GetFolderPaths(folder as ProjectDirectory, ref folderPaths);
            }
            return folderPaths;
        }

        /// <summary>
        /// Fills the given directory from projectFolder's sub-folders in the same way as
        /// CreateProjectFolders, but leaves the root's ItemsCount unset. It returns a one-item
        /// list.
        /// </summary>
        private IEnumerable<ProjectFolder> GetProjectFolders(Files.Folder projectFolder, ProjectDirectory projectDirectory)
        {
            var subFolders = projectFolder?.GetFolders();
            if (subFolders != null)
            {
                List<IProjectFile> files = projectFolder.GetFiles(false);
                
                var count = subFolders.Count;
                for (int i = 0; i < count; i++)
                {
                    if (IsFolder(subFolders[i], files))
                    {
                        AddFolder(projectDirectory, subFolders[i]);
                    }
                }
            }
            return new List<ProjectFolder> { projectDirectory };
        }
    }
}
