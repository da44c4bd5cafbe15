/*
 * Gives the type icon shown for a project, given whether it has a notification.
 */
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Model.ProjectTypeIcon;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IProjectIconFactory
    {
        IProjectTypeIcon GetProjectTypeIcon(IProject project, bool hasNotification);
    }
}
