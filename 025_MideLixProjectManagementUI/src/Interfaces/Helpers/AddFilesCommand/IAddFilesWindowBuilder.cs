using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using MideLix.ProjectManagement.UI.View;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand
{
    /// <summary>
    /// Makes the add files window over a project's file data controller and folder service.
    /// </summary>
    public interface IAddFilesWindowBuilder
    {
        AddFilesWindow GetAddFilesWindow(IFileDataController projectFileDataController, IProjectFolderService projectFolderService);
    }
}
