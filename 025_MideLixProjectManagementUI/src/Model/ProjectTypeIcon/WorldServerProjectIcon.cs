namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The project comes from a WorldServer.
    /// </summary>
    public class WorldServerProjectIcon : IProjectTypeIcon
    {
    }
}
