namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The project is completed.
    /// </summary>
    public class CompletedProjectIcon : IProjectTypeIcon
    {
    }
}
