namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The project failed to publish.
    /// </summary>
    public class ProjectPublishFailedIcon : IProjectTypeIcon
    {
    }
}
