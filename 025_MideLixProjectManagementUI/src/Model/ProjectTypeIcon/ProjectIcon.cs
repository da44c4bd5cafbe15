namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The project is a plain local project.
    /// </summary>
    public class ProjectIcon : IProjectTypeIcon
    {
    }
}
