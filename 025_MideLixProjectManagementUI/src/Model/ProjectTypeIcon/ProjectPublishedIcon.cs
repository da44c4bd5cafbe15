namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The project is published on a server the user may use.
    /// </summary>
    public class ProjectPublishedIcon : IProjectTypeIcon
    {
    }
}
