namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The icon a project's card shows for the project's type and state; the view picks the picture by the icon's type.
    /// </summary>
    public interface IProjectTypeIcon
    {
    }
}
