namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The project is being published.
    /// </summary>
    public class ProjectPublishingIcon : IProjectTypeIcon
    {
    }
}
