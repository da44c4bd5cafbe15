namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The project has notifications.
    /// </summary>
    public class CloudNotificationIcon : IProjectTypeIcon
    {
    }
}
