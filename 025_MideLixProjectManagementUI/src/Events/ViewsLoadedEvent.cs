namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// Published once the manager's views are loaded: the manager's commands are made then.
    /// </summary>
    public class ViewsLoadedEvent
    {
    }
}
