/*
 * Backs the add-files part of a project UI by holding one project's file data and turning user
 * requests into calls on ProjectFileData, an add-files orchestrator and the project's own
 * operations. It also republishes the file data's change notifications as aggregator events.
 * ChangeProject sets Project and FileData, and most members dereference them, so it must run first
 * unless a subclass sets them through the protected setters. Subclasses supply AddFiles(Folder,
 * List<string>) and OnLoaded and set AddFilesOrchestrator. Exceptions from the folder and file
 * operations are shown through the message service rather than thrown.
 */
using Garletor.Desktop.Platform.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public abstract class AbstractProjectFileDataController : IDisposable
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IDirectory _directoryWrapper;
        private ProjectFileData _fileData;

        public abstract bool AddFiles(Folder parentFolder, List<string> paths);
        public abstract void OnLoaded();

        public AbstractProjectFileDataController(IEventAggregator eventAggregator, IMessageService messageService, IDirectory directoryWrapper)
        {
            _eventAggregator = eventAggregator;
            MessageService = messageService;
            _directoryWrapper = directoryWrapper;
        }

        public ProjectFileData FileData
        {
            get => _fileData;
            protected set => _fileData = value;
        }

        public IProject Project { get; protected set; }

        public IMessageService MessageService { get; }

        /// <summary>
        /// Runs the add files jobs of the subclass's AddFiles and of QuickAddFiles.
        /// </summary>
        protected IAddFilesOrchestrator AddFilesOrchestrator { get; set; }

        public Folder SelectedFolder { get; set; }

        public IReadOnlyCollection<ProjectFile> ProjectFiles { get; set; }

        /// <summary>
        /// Returns null when ProjectFiles is null. Otherwise each call builds a new list of the
        /// rows whose IsSelected is true.
        /// </summary>
        public List<ProjectFile> SelectedProjectFiles => ProjectFiles?.Where(p => p.IsSelected).Select(p => p).ToList();

        public bool AddFiles(List<string> paths)
        {
            // Targets SelectedFolder, which ChangeProject sets to the first root folder, or to
            // null when there is no project.
            return AddFiles(SelectedFolder, paths);
        }

        /// <summary>
        /// Takes the files as they are, each into its folder, new folders first.
        /// </summary>
        public void QuickAddFiles(Dictionary<KeyValuePair<Folder, string>, List<IProjectFile>> filesToAdd, List<Folder> newFolders)
        {
            // A null list counts as empty. Folders are added to FileData before any file job runs,
            // so the jobs can target them.
            foreach (var folder in newFolders ?? new List<Folder>())
            {
                FileData.AddFolder(folder.Parent, folder.Name);
            }
            foreach (var entry in filesToAdd)
            {
                // Only the Folder half of each key is used. Each entry runs as its own quick-add
                // job, and the job results are discarded.
                AddFilesOrchestrator.ExecuteQuickAddFiles(entry.Key.Key, entry.Value.Select(file => file.LocalFilePath).ToList(), FileData);
            }
        }

        /// <summary>
        /// Works on <paramref name="newProject"/> from now on: its files in its source language, the root folder selected.
        /// </summary>
        public void ChangeProject(IProject newProject)
        {
            if (FileData != null)
            {
                // Detaches from the old file data before replacing it, so the old data's events no
                // longer reach this controller.
                UnsubscribeFromFileDataEvents();
            }
            Project = newProject;
            FileData = newProject == null ? null : new ProjectFileData(newProject);
            SelectedFolder = FileData?.GetRootFolders()[0];
            if (FileData != null)
            {
                SubscribeToFileDataEvents();
            }
            // Merged makes the view model drop its folder tree, rebuild it and select the root.
            _eventAggregator.Publish(new ProjectFoldersChangedEvent { Action = FoldersChangedAction.Merged });
            _eventAggregator.Publish(new ProjectFilesChangedEvent());
        }

        public void CreateFolder(Folder parentFolder, string folderName)
        {
            try
            {
                // Builds the disk path as data folder, source language, parent path, then name.
                // For example, "Data", "en-US", "Docs" and "New" give Data\en-US\Docs\New.
                var sourceFolderPath = Path.Combine(SourceFileLocation, parentFolder.FullPath, folderName);
                _directoryWrapper.CreateDirectory(sourceFolderPath);
                // The directory exists on disk before AddFolder passes only the folder name to the
                // subclass's AddFiles. The Added event is published only when a folder comes back.
                var folder = AddFolder(parentFolder, folderName);
                if (folder != null)
                {
                    _eventAggregator.Publish(new ProjectFoldersChangedEvent
                    {
                        Action = FoldersChangedAction.Added,
                        Value = folder
                    });
                }
            }
            catch (Exception e)
            {
                // Shows the full exception text, and no event is published.
                MessageService.ShowError(e.ToString());
            }
        }

        public bool RemoveFolder(Folder folder)
        {
            try
            {
                // Root folders and folders that are not of type Project are refused before any
                // question is asked. The question names SelectedFolder, not the folder argument.
                if (folder.Parent == null || folder.FolderType != ProjectFolderType.Project || !AskForRemoveSelectedFolderConfirmation())
                {
                    return false;
                }
                FileData.RemoveFolder(folder);
                return true;
            }
            catch (Exception e)
            {
                MessageService.ShowError(e.ToString());
                return false;
            }
        }

        public void RemoveProjectFiles(List<ProjectFile> projectFiles, bool silentRemove = false)
        {
            try
            {
                // A null or empty list returns without a confirmation dialog.
                if (projectFiles == null || projectFiles.Count == 0)
                {
                    return;
                }
                RemoveFiles(projectFiles.Select(p => p.File).ToList(), silentRemove);
            }
            catch (Exception e)
            {
                MessageService.ShowError(e.ToString());
            }
        }

        public Folder AddFolder(Folder parentFolder, string path)
        {
            var pathsAdded = AddFiles(parentFolder, new List<string> { path });
            if (!pathsAdded)
            {
                return null;
            }
            // Looks the new folder up by its last path segment, so "a\b\New" is found as "New".
            return parentFolder.SubFolder(new DirectoryInfo(path).Name);
        }

        private string SourceFileLocation => Path.Combine(Project.LocalDataFolder, Project.SourceLanguage.IsoAbbreviation);

        public bool AskForRemoveFilesConfirmation()
        {
            return Buttons.Yes == MessageService.AskYesNoQuestion(StringResources.ProjectFileDataController_ConfirmRemoveFiles_NewProjectWizard);
        }

        public bool AskForRemoveSelectedFolderConfirmation()
        {
            return Buttons.Yes == MessageService.AskYesNoQuestion(string.Format(StringResources.ProjectFileDataController_ConfirmRemoveFolder_NewProjectWizard, SelectedFolder.Name));
        }

        public void OnFileDataFilesChanged(object sender, EventArgs e)
        {
            _eventAggregator.Publish(new ProjectFilesChangedEvent());
        }

        public void OnFileDataFoldersChanged(object sender, EventArgs e)
        {
            _eventAggregator.Publish(new ProjectFoldersChangedEvent());
        }

        public void RemoveFiles(List<IProjectFile> projectFiles, bool silentRemove = false)
        {
            if (!silentRemove)
            {
                if (!AskForRemoveFilesConfirmation())
                {
                    return;
                }
            }

            // Removal runs as a named project operation that receives the files and this FileData,
            // and its result is ignored.
            FileData.Project.ExecuteOperation(
                "RemoveFilesFromProjectOperation",
                new object[] { projectFiles, FileData });
        }

        public void SubscribeToFileDataEvents()
        {
            // Calling this twice without unsubscribing in between attaches each handler twice, so
            // ChangeProject always pairs it with UnsubscribeFromFileDataEvents.
            FileData.FilesChanged += OnFileDataFilesChanged;
            FileData.FoldersChanged += OnFileDataFoldersChanged;
        }

        public void UnsubscribeFromFileDataEvents()
        {
            FileData.FilesChanged -= OnFileDataFilesChanged;
            FileData.FoldersChanged -= OnFileDataFoldersChanged;
        }

        public virtual void OnDispose(bool disposing)
        {
            // When no file data is loaded, there is nothing to detach.
            if (disposing && FileData != null)
            {
                UnsubscribeFromFileDataEvents();
            }
        }

        public void Dispose()
        {
            // Calls OnDispose, not Dispose(bool).
            OnDispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            UnsubscribeFromFileDataEvents();
        }
    }
}
