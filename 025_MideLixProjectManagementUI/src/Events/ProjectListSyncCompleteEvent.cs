namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// The server synchronization of the selected projects finished.
    /// </summary>
    public class ProjectListSyncCompleteEvent
    {
    }
}
