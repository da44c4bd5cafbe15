namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The project is secure.
    /// </summary>
    public class ProjectLockedIcon : IProjectTypeIcon
    {
    }
}
