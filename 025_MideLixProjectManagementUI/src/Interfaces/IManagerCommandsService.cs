using System.Collections.Generic;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// The manager's commands: the projects' command list and the files' command groups. (The service's context menu
    /// items are WPF menu items: a member here taking them would keep the service from loading where WPF doesn't.)
    /// </summary>
    public interface IManagerCommandsService
    {
        bool AddCommand(MenuControlCommandModel model);

        List<MenuControlCommandModel> GetCommandsList();

        List<MenuControlCommandModelList> GetFilesCommands(IProject project);

        List<MenuControlCommandModelList> GetFilesMenuCommands(IProject project);

        bool IsProjectSupported(IProject project);
    }
}
