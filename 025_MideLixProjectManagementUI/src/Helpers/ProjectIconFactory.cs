/*
 * Chooses a project's icon by checking conditions in a fixed priority order and returning at the
 * first match. The order is: pending notification, disabled project, the IsLCProject flag, project
 * type, published state and completion. Last come the publish operation status and whether the
 * project is secure. The file abstraction is used only to check that a third-party icon file
 * exists. Reordering the checks changes which icon wins when several apply.
 */
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Model.ProjectTypeIcon;

namespace MideLix.ProjectManagement.UI.Helpers
{
    public class ProjectIconFactory : IProjectIconFactory
    {
        private readonly IFile _file;

        public ProjectIconFactory(IFile file)
        {
            _file = file;
        }

        public IProjectTypeIcon GetProjectTypeIcon(IProject project, bool hasNotification)
        {
            if (hasNotification)
            {
                return new CloudNotificationIcon();
            }

            if (project.IsProjectDisabled)
            {
                return new ProjectWarningIcon();
            }

            if (project.IsLCProject)
            {
                return new CloudLocalProjectIcon();
            }

            if (project.ProjectType == ProjectType.ThirdParty)
            {
                // When the third-party icon path does not point to an existing file, the plain
                // project icon is used instead.
                if (_file.Exists(project.IconPath))
                {
                    return new ThirdPartyProjectIcon(project.IconPath);
                }

                return new ProjectIcon();
            }

            if (project.ProjectType == ProjectType.CloudWorkbench)
            {
                return new CloudInCloudProjectIcon();
            }

            if (project.ProjectType == ProjectType.WorldServer)
            {
                return new WorldServerProjectIcon();
            }

            if (project.IsPublished)
            {
                // Published projects run a server permission operation on every icon request.
                // Success gives the published icon, and any other result gives the publish-failed
                // icon.
                if (project.ExecuteOperation("ServerUserHasPermissionOperation", null).IsSuccesful)
                {
                    return new ProjectPublishedIcon();
                }

                return new ProjectPublishFailedIcon();
            }

            if (project.Status == ProjectStatus.Completed)
            {
                return new CompletedProjectIcon();
            }

            var publicationStatus = project.PublishProjectOperation.Status;
            return ChoosePublishingIcon(publicationStatus, project);
        }

        private IProjectTypeIcon ChoosePublishingIcon(PublicationStatus publicationStatus, IProject project)
        {
            // Example: a status that is neither 0, nor Published, nor one of the three in-progress
            // states counts as failed. It then wins over the secure lock icon.
            if (HasPublishingFailed(publicationStatus))
            {
                return new ProjectPublishFailedIcon();
            }

            if (IsPublishing(publicationStatus))
            {
                return new ProjectPublishingIcon();
            }

            if (project.IsSecure)
            {
                return new ProjectLockedIcon();
            }

            return new ProjectIcon();
        }

        private bool HasPublishingFailed(PublicationStatus publicationStatus)
        {
            // The default value 0 is excluded along with Published and the in-progress states, so
            // it leads on to the locked or plain icon.
            return !IsPublishing(publicationStatus) && publicationStatus != PublicationStatus.Published
                   && publicationStatus != 0;
        }

        private bool IsPublishing(PublicationStatus publicationStatus)
        {
            return publicationStatus == PublicationStatus.ScanningProject ||
                   publicationStatus == PublicationStatus.ExportingToWorldServerProject ||
                   publicationStatus == PublicationStatus.WaitingForSynchronization;
        }
    }
}
