using System.Collections.Generic;
using System.Windows.Controls;
using MideLix.ProjectManagement.UI.Model;
using MideLix.ProjectManagement.UI.Services;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// The commands service's context menu items, WPF menu items: kept off IManagerCommandsService, as a member there
    /// taking them would keep the service from loading where WPF doesn't.
    /// </summary>
    public static class ManagerCommandsServiceExtensions
    {
        public static List<MenuItem> GetContextMenuItems(this IManagerCommandsService service, List<ContextMenuModel> contextMenuModels)
        {
            return ((ManagerCommandsService)service).GetContextMenuItems(contextMenuModels);
        }
    }
}
