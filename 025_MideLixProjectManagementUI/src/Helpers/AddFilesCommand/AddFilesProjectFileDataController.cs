using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl;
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
        private HashSet<System.Guid> _filesWhenLoaded = new HashSet<System.Guid>();

        public AddFilesProjectFileDataController(IProject project, IEventAggregator eventAggregator, IMessageService messageService,
            IDirectory directoryWrapper, IAddFilesOrchestrator addFilesOrchestrator)
            : base(eventAggregator, messageService, directoryWrapper)
        {
            Project = project;
            AddFilesOrchestrator = addFilesOrchestrator;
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
            return AddFilesOrchestrator.ExecuteAddFilesOperation(parentFolder ?? FileData.GetRootFolders()[0], paths, FileData);
        }

        /// <summary>
        /// Takes the project's files (those it has now are kept by cancel) and shows its folders, the root selected.
        /// </summary>
        public override void OnLoaded()
        {
            _filesWhenLoaded = new HashSet<System.Guid>(Project.GetProjectFiles(Project.SourceLanguage).Select(file => file.Guid));
            ChangeProject(Project);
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
    }
}
