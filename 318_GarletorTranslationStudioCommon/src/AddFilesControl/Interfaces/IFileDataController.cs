/*
 * Contract for the controller behind the add-files view. It exposes the current project, its file
 * list and the folder and file selection, and it creates folders, adds and quick-adds files, and
 * removes folders and files. The commands in this area read SelectedFolder and
 * SelectedProjectFiles from it and pass them back into its own methods, so those properties are
 * the state shared between the view and the operations.
 */
using Garletor.Platform.UI.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Files;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Interfaces
{
    public interface IFileDataController : IFileManager, IDisposable
    {
        /// <summary>
        /// Called when the user interface is loaded.
        /// </summary>
        void OnLoaded();
        
        /// <summary>
        /// Gets the current project
        /// </summary>
        ProjectApi.IProject Project { get; }

        IMessageService MessageService { get; }

        ProjectFileData FileData { get; }

        IReadOnlyCollection<ProjectFile> ProjectFiles { get; set; }

        Folder SelectedFolder { get; set; }

        List<ProjectFile> SelectedProjectFiles { get; }

        void CreateFolder(Folder parentFolder, string folderName);

        bool AddFiles(Folder folder, List<string> paths);

        /// <summary>
        /// The files are grouped under keys that pair a Folder with a string, and the folders
        /// created for them are passed as a separate list.
        /// </summary>
        void QuickAddFiles(Dictionary<KeyValuePair<Folder, string>, List<ProjectApi.IProjectFile>> filesToAdd, List<Folder> newFolders);

        bool RemoveFolder(Folder folder);

        void RemoveProjectFiles(List<ProjectFile> projectFiles, bool silentRemove = false);
    }
}
