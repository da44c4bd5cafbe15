namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The project is disabled.
    /// </summary>
    public class ProjectWarningIcon : IProjectTypeIcon
    {
    }
}
