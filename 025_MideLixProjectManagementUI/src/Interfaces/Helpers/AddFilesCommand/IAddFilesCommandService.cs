using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand
{
    /// <summary>
    /// The add files window's services for one project: its file data controller (the project's files, added to
    /// through the add files job), the folder service over it and the dispatcher they run on. Asked again for the same
    /// project, it gives the same controller and folder service, so the window and its commands share them.
    /// </summary>
    public interface IAddFilesCommandService
    {
        IFileDataController GetProjectFileDataController(IProject project);

        IProjectFolderService GetProjectFolderService(IFileDataController projectFileDataController);

        IProjectFolderService GetProjectFolderService(IProject project);

        DispatcherService GetDispatcherService();
    }
}
