using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;
using MideLix.ProjectManagement.UI.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    /// <summary>
    /// The add files window's panel: 318's add files control over the folders and files of a project in the manager,
    /// with its commands to add and remove files and folders. Saving keeps the files added in the project; cancelling
    /// takes them out again.
    /// </summary>
    public class AddFilesViewModel : AddFilesViewModelBase, IAddFilesViewModel
    {
        private readonly IFileDataController _dataController;

        public AddFilesViewModel(IEventAggregator eventAggregator, IProjectFolderService folderService, IDispatcherService dispatcherService,
            IAddFilesViewModelCommands commands, IFileDataController dataController, IChangeFileTypeService changeFileTypeService)
            : base(eventAggregator, folderService, dispatcherService, commands.AddExistingFolderCommand, commands.AddExistingFilesCommand,
                commands.CreateNewFolderCommand, commands.ChangeFileUsageCommand, commands.ProjectFolderSelectionCommand,
                commands.RemoveFilesCommand, commands.RemoveFolderCommand, commands.WindowLoadedCommand, dataController, changeFileTypeService)
        {
            _dataController = dataController;
        }

        /// <summary>
        /// The window has no merge command: files are merged as a new project is made.
        /// </summary>
        public bool IsMergeFilesAvailable => false;

        public void SaveChanges()
        {
            _dataController.Project.Save();
        }

        public void CancelChanges()
        {
            (_dataController as AddFilesProjectFileDataController)?.CancelChanges();
        }
    }
}
