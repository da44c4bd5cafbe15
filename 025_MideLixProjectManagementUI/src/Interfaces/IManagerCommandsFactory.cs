using System.Collections.Generic;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// Makes the manager's commands: those of the projects and the grouped ones of the files.
    /// </summary>
    public interface IManagerCommandsFactory
    {
        void Init();

        List<IManagerCommand> GetCommands();

        List<MenuControlCommandModelList> GetFilesCommands(IProject project);

        List<MenuControlCommandModelList> GetFilesMenuCommands(IProject project);
    }
}
