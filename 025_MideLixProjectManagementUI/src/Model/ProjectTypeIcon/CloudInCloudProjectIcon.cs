namespace MideLix.ProjectManagement.UI.Model.ProjectTypeIcon
{
    /// <summary>
    /// The project is a cloud project not downloaded.
    /// </summary>
    public class CloudInCloudProjectIcon : IProjectTypeIcon
    {
    }
}
