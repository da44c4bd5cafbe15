using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files;

namespace MideLix.ProjectManagement.UI.Helpers.AddFilesCommand
{
    /// <summary>
    /// The files of a project the manager's add files window adds to: the project's file data in its source language,
    /// taken when the window loads; files and folders added through the add files job of 318's orchestrator. The
    /// window's apply saves the project; its cancel takes the files added since the window loaded out again.
    /// </summary>
    public class AddFilesProjectFileDataController : AbstractProjectFileDataController, IFileDataController
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IAddFilesOrchestrator _addFilesOrchestrator;
        private HashSet<System.Guid> _filesWhenLoaded = new HashSet<System.Guid>();

        public AddFilesProjectFileDataController(IProject project, IEventAggregator eventAggregator, IMessageService messageService,
            IDirectory directoryWrapper, IAddFilesOrchestrator addFilesOrchestrator)
            : base(eventAggregator, messageService, directoryWrapper)
        {
            Project = project;
            _eventAggregator = eventAggregator;
            _addFilesOrchestrator = addFilesOrchestrator;
        }

        /// <summary>
        /// Adds the files and folders to the folder (the root when none) through the add files job.
        /// </summary>
        public override bool AddFiles(Folder parentFolder, List<string> paths)
        {
            if (FileData == null || paths == null || paths.Count == 0)
            {
                return false;
            }
            return _addFilesOrchestrator.ExecuteAddFilesOperation(parentFolder ?? FileData.GetRootFolders()[0], paths, FileData);
        }

        /// <summary>
        /// Takes the files as they are, each into its folder, new folders first.
        /// </summary>
        public void QuickAddFiles(Dictionary<KeyValuePair<Folder, string>, List<IProjectFile>> filesToAdd, List<Folder> newFolders)
        {
            foreach (var folder in newFolders ?? new List<Folder>())
            {
                FileData.AddFolder(folder.Parent, folder.Name);
            }
            foreach (var entry in filesToAdd)
            {
                _addFilesOrchestrator.ExecuteQuickAddFiles(entry.Key.Key, entry.Value.Select(file => file.LocalFilePath).ToList(), FileData);
            }
        }

        /// <summary>
        /// Takes the project's files (those it has now are kept by cancel) and shows its folders, the root selected.
        /// </summary>
        public override void OnLoaded()
        {
            if (FileData != null)
            {
                UnsubscribeFromFileDataEvents();
            }
            FileData = new ProjectFileData(Project);
            SelectedFolder = FileData.GetRootFolders()[0];
            _filesWhenLoaded = new HashSet<System.Guid>(Project.GetProjectFiles(Project.SourceLanguage).Select(file => file.Guid));
            SubscribeToFileDataEvents();
            _eventAggregator.Publish(new ProjectFoldersChangedEvent { Action = FoldersChangedAction.Merged });
            _eventAggregator.Publish(new ProjectFilesChangedEvent());
        }

        /// <summary>
        /// Keeps the files added: the project is saved.
        /// </summary>
        public void SaveChanges()
        {
            Project.Save();
        }

        /// <summary>
        /// Takes the files added since the window loaded out of the project, without asking.
        /// </summary>
        public void CancelChanges()
        {
            if (FileData == null)
            {
                return;
            }
            var added = Project.GetProjectFiles(Project.SourceLanguage).Where(file => !_filesWhenLoaded.Contains(file.Guid)).ToList();
            if (added.Count > 0)
            {
                RemoveFiles(added, true);
            }
        }

        public override void OnDispose(bool disposing)
        {
            if (disposing && FileData != null)
            {
                UnsubscribeFromFileDataEvents();
            }
        }
    }
}
