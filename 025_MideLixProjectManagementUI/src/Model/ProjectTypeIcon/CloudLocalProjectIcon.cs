namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The project is a cloud project kept on this machine.
    /// </summary>
    public class CloudLocalProjectIcon : IProjectTypeIcon
    {
    }
}
